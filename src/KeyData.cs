using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 各Resourceフォルダでの各キー定数クラス
/// </summary>
public static class KeyData
{
    public const string STAGE_KEY = "Stage";
    public const string NONE_KEY = "None";
    public const string TRUE_KEY = "TRUE";      //jsonでtrueを使った際に読み込めないので代用している

    /// <summary>
    /// readonly only fixes the reference, so the list contents can still be changed at runtime.
    /// </summary>
    public static readonly List<string> CLEAR_MODEL_KEY_LIST = new List<string> { 
        //スペシャルブロック
        "vehicle_UFO_part_b"
    };
}
