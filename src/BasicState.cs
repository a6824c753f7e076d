using UnityEngine;

/// <summary>
/// ステートの基底
/// </summary>
public class BasicState : MonoBehaviour
{
    private float _elapsedTime;

    /// <summary>
    /// ステートが始まってからの時間
    /// </summary>
    public float ElapsedTime { get { return _elapsedTime ; } }

    /// <summary>
    /// 初期化処理 ステートが呼ばれた時
    /// </summary>
    public virtual void Enter()
    {
        // Reset on every entry, so ElapsedTime counts only the current visit and not time from
        // earlier visits to this state.
        _elapsedTime = 0f;
    }

    /// <summary>
    /// 入って良いかのチェック
    /// </summary>
    /// <param name="currentState">現在のステート</param>
    /// <returns>入って良いならtrue</returns>
    public virtual bool CanEnter(BasicState currentState)
    {
        // By default a state refuses to be entered while it is already the current one.
        return  currentState != this ;
    }

    /// <summary>
    /// 通常処理
    /// </summary>
    public virtual void Execute()
    {
        _elapsedTime += Time.deltaTime;
    }

    /// <summary>
    /// 終了処理 抜けてくる時
    /// </summary>
    public virtual void Exit()
    {
    }
}
