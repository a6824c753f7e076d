/*
 * Holds file-extension strings as constants, each with its leading dot.
 */
using UnityEngine;

/// <summary>
/// 拡張子の管理クラス
/// </summary>
public class Extension : MonoBehaviour
{
    public const string ASSET = ".asset";
    public const string TEMPLATE_SCRIPT = ".txt";
    public const string SCRIPT = ".cs";
    public const string EXCEL= ".xls";
    public const string PREFAB = ".prefab";
}
