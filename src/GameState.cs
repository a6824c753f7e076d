/// <summary>
/// ゲームの状態
/// </summary>
public enum GameState
{
    /// <summary>
    /// オープニング前(ヘルプ表示中など)
    /// </summary>
    None,
    Opening,
    Playing,
    Pause,
    GameOver,
    GameClear,
}
