/*
 * DelayMethod only builds a coroutine, so it does nothing until passed to StartCoroutine, as
 * CameraController does; setPositionZ replaces only the z of a world position.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// MonoBehaviourとTransformの拡張メソッド
/// </summary>
public static class ComponentExtension
{
    /// <summary>
    /// waitTime秒後(Time.timeScaleに従う)にactionを呼ぶコルーチン
    /// </summary>
    public static IEnumerator DelayMethod( this MonoBehaviour mono, float waitTime, Action action )
    {
        yield return new WaitForSeconds( waitTime );
        action();
    }

    /// <summary>
    /// 位置のzだけを変える
    /// </summary>
    public static void setPositionZ( this Transform transform, float z )
    {
        transform.position = new Vector3( transform.position.x, transform.position.y, z );
    }
}
