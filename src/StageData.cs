using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステージのデータ(Resources/Data/Stage*)
/// </summary>
public class StageData : ScriptableObject
{
    /// <summary>
    /// 置くマップオブジェクト
    /// </summary>
    public class ObjectData
    {
        //Prefab/MapObject内のキー
        public string Key;
        public Vector3 Position;
    }

    public float GameSpeed;
    public Vector3 SpwanPoint;
    public Vector3 GoalPoint;

    /// <summary>
    /// このzを越えると次のエリアになる
    /// </summary>
    public List<float> SwitchAreaPointList;

    /// <summary>
    /// ステージで使うマップオブジェクトのキー
    /// </summary>
    public List<string> ContainMapObjectList;

    public List<ObjectData> ObjectDataList;
}
