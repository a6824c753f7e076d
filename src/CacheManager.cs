using UnityEngine;

/// <summary>
/// ゲームデータを一時的に格納しておくクラス
/// </summary>
public class CacheManager : SingletonMonoBehaviour<CacheManager> {

    /// <summary>
    /// ゲームクリアしたかどうか
    /// </summary>
    public bool IsClear;

    /// <summary>
    /// ステージ番号
    /// </summary>
    public int StageNo;

    /// <summary>
    /// スコア
    /// </summary>
    public float Score;

    /// <summary>
    /// ヘルプからゲームに切り替わった際にチュートリアルを参照するかどうか
    /// </summary>
    public bool NeedToShowHelp;

    private int _debugNo;

    public int DebugNo{
        get{
            // Every read increments the counter, so successive reads return 1, 2, 3 and so on.
            _debugNo++;
            return _debugNo;
        }
    }

    /// <summary>
    /// コンポーネントの初期化時に呼ばれる
    /// </summary>
    void Awake() {
        // Only the extra component is destroyed, not its GameObject. The first instance found is
        // the one kept.
        if( this != Instance ) {
            Destroy( this );
            return;
        }
        // IsClear and NeedToShowHelp are not reset by Refresh.
        Refresh();
    }
    /// <summary>
    /// キャッシュデータのリフレッシュ(タイトル画面時に呼ばれる)
    /// </summary>
    public void Refresh() {
        Score = 0f;
        StageNo = 1;
    }
}
