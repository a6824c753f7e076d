/*
 * Creates a Java object for an Android plugin class and keeps it in _androidPlugin for subclasses.
 */
using System;
using UnityEngine;
using Void_IntPtr_String = System.Func<string, System.IntPtr>;

/// <summary>
/// 各機種に対応したネイティブプラグインの起動クラス
/// </summary>
public class NativePlugin : MonoBehaviour
{
    private const string ANDROID_CLASS_NAME_FORMAT = "jp.co.norvetro.GoalGod3DLite.{0}";

    protected AndroidJavaObject _androidPlugin;

    /// <summary>
    /// プラグイン初期化
    /// </summary>
    /// <param name="init">各プラットフォームのプラグイン初期化処理</param>
    /// <param name="androidObjectName">AndroidObject名</param>
    public void Init(Void_IntPtr_String init, string androidObjectName = "")
    {
        // An empty name creates nothing and leaves _androidPlugin null; otherwise a name such as
        // Foo is appended to the fixed package prefix.
        if (!string.IsNullOrEmpty(androidObjectName))
        {
            string androidClassName = string.Format(ANDROID_CLASS_NAME_FORMAT, androidObjectName);
            Debug.Log("ネイティブプラグイン名 : " + androidClassName);
            _androidPlugin = new AndroidJavaObject(androidClassName);
        }
    }
}
