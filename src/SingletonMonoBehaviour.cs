/*
 * Gives each MonoBehaviour type T a static accessor to one scene instance, found lazily and
 * cached.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour用シングルトンクラス
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// シングルトン
    /// </summary>
    protected static T instance;

    /// <summary>
    /// T型のインスタンスへのアクセサ
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // The search runs while the cache is null; if nothing is found it logs an error
                // and returns null, so the next access searches again.
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null)
                {
                    Debug.LogError("An instance of " + typeof(T) + " is needed in the scene, but there is none.");
                }
            }

            return instance;
        }
    }
}
