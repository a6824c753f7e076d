/// <summary>
/// ゲームの値を求めるクラス
/// </summary>
public static class GameCalculator
{
    /// <summary>
    /// 選択中のステージ番号
    /// </summary>
    public static int GetStageNo()
    {
        return SingletonMonoBehaviour<CacheManager>.Instance.StageNo;
    }
}
