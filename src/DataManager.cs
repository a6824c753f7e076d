/*
 * Base for singleton managers that keep values in PlayerPrefs; Load returns the given default when
 * the key is absent. The argument type picks the overload, so Load(key, 0) reads an int and
 * Load(key, 0f) reads a float.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefsに保存するデータ管理クラスの基底
/// </summary>
public class DataManager<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour {

    /// <summary>
    /// int値の読み込み
    /// </summary>
    protected int Load( string key, int defaultValue ) {
        return PlayerPrefs.GetInt( key, defaultValue );
    }

    /// <summary>
    /// float値の読み込み
    /// </summary>
    protected float Load( string key, float defaultValue ) {
        return PlayerPrefs.GetFloat( key, defaultValue );
    }

    /// <summary>
    /// int値の保存
    /// </summary>
    protected void Save( string key, int value ) {
        PlayerPrefs.SetInt( key, value );
    }

    /// <summary>
    /// float値の保存
    /// </summary>
    protected void Save( string key, float value ) {
        PlayerPrefs.SetFloat( key, value );
    }
}
