/// <summary>
/// ゲーム情報を管理するクラス
/// </summary>
public class GameDataManager : DataManager<GameDataManager> {

    //プレイ回数のキー
    private const string PLAY_COUNT_KEY = "PLAY_COUNT_KEY";

    //プレイ回数のデフォルト
    private const int PLAY_COUNT_DEFAULT = 0;

    //ハイスコアのキー
    private const string HIGH_SCORE_KEY_FORMAT = "HIGH_SCORE_KEY_{0}";

    //ハイスコアのデフォルト
    private const float HIGH_SCORE_DEFAULT = 0f;

    /// <summary>
    /// プレイ(ゲームスタート)回数の読み込み
    /// </summary>
    /// <returns>プレイ回数</returns>
    public int LoadPlayCount() {
        // 0 is passed as the default value for this key.
        return Load( PLAY_COUNT_KEY, PLAY_COUNT_DEFAULT );
    }

    /// <summary>
    /// プレイ回数の増加
    /// </summary>
    public void IncreasePlayCount() {
        // Capped at 999999999, so once that value is reached further calls store the same number.
        Save( PLAY_COUNT_KEY , System.Math.Min( LoadPlayCount() + 1, 999999999 ) );
    }
    
    /// <summary>
    /// ハイスコア読み込み
    /// </summary>
    /// <param name="stageNo">対象のステージ番号</param>
    /// <returns>対象のステージのハイスコア</returns> 
    public float LoadHighScore( int stageNo ) {
        // One key per stage, so stage 2 reads "HIGH_SCORE_KEY_2".
        return Load( string.Format( HIGH_SCORE_KEY_FORMAT, stageNo ), HIGH_SCORE_DEFAULT );
    }

    /// <summary>
    /// ハイスコア更新
    /// </summary>
    /// <param name="score">スコア</param>
    /// <param name="stageNo">ステージ番号</param>
    /// <returns>更新されたらtrueを返す</returns>
    public bool UpdateHighScore(float score, int stageNo)
    {
        var currentHighScore = LoadHighScore( stageNo );
        // Always writes the larger of the stored and new score. On a tie the stored value is kept.
        Save( string.Format( HIGH_SCORE_KEY_FORMAT, stageNo ), ( currentHighScore >= score ) ? currentHighScore : score );
        // True only when the new score is strictly higher.
        return score > currentHighScore;
    }
}
