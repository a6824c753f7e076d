/*
 * Runs states keyed by StateType, each a BasicState component on its own child GameObject.
 * ChangeState calls Exit on the current state before Enter on the next, and Update calls Execute
 * every frame, which advances the current state's ElapsedTime. AddState must register states
 * before the first ChangeState or Update.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステートマシンの共通クラス
/// </summary>
public class StateMachine<StateType> : MonoBehaviour
{
    /// <summary>
    /// 現在のステート
    /// </summary>
    protected StateType _currentState;

    /// <summary>
    /// 直前のステート
    /// </summary>
    protected StateType _previousState;

    /// <summary>
    /// 現在のステート
    /// </summary>
    public StateType CurrentState
    {
        get { return _currentState; }
    }

    public StateType PreviousState
    {
        get { return _previousState; }
    }

    public float ElapsedTime
    {
        // Reads the current state's timer, which its Enter resets to zero.
        get { return _stateDict[ _currentState ].ElapsedTime; }
    }


    /// <summary>
    /// ステートディクショナリ
    /// </summary>
    protected Dictionary<StateType, BasicState> _stateDict = new Dictionary<StateType, BasicState>();

    /// <summary>
    /// 最初のステートかの判断
    /// </summary>
    private bool _needInitialized = true;


    /// <summary>
    /// ステートの生成
    /// </summary>
    /// <typeparam name="State">生成するステートの型</typeparam>
    /// <param name="stateType">ステートのタイプ</param>
    protected virtual void AddState<State>( StateType stateType ) where State : BasicState
    {
        //ステートの生成
        GameObject go = new GameObject( stateType.ToString() );
        // Each state becomes a child of this object, named after its key.
        go.transform.SetParent( transform );
        var state = go.AddComponent<State>();
        //ステートに入れる
        _stateDict[ stateType ] = state;
    }

    /// <summary>
    /// ステートの切り替え
    /// <returns> 変えられたらtrue 同じはfalse</returns>
    /// </summary>
    public virtual bool ChangeState( StateType nextState )
    {
        //入れるか
        if( ! _stateDict[ nextState ].CanEnter( _stateDict[ _currentState ]  ) && ! _needInitialized ){
            // The change is refused when the target's CanEnter fails, which by default means it is
            // already current; the first call skips this check, so even a same-key change goes
            // through.
            return false;
        }
        // On the first call _currentState still holds default(StateType), so a state must be
        // registered under that key or the Exit lookup throws.
        _needInitialized = false;
        //ステートの退場処理
        _stateDict[ _currentState ].Exit();
        //ステートを置き換える
        _previousState = _currentState;
        _currentState = nextState;
        //ステートの開始処理
        _stateDict[ _currentState ].Enter();
        return true;
    }

    public BasicState GetState(StateType stateType)
    {
        return _stateDict[ stateType ];
    }

    protected virtual void Update()
    {
        //各ステートの通常処理
        _stateDict[ _currentState ].Execute();
    }
}
