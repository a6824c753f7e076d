/*
 * Makes a stage's map objects. Prepare must load each named prefab from Resources first; Get then
 * clones one per ObjectData, places it and records it, so that StopAllTween and UpdateMapObject
 * reach every piece made. A key that Prepare never loaded makes Get throw.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Map object pool.
/// マップオブジェクトの生成と管理
/// </summary>
public class MapObjectPool : MonoBehaviour
{
	Dictionary<string, GameObject> _prefabDict = new Dictionary<string, GameObject> ();
	List<MapObject> _mapObjectList = new List<MapObject> ();

	public void Prepare (List<string> keyList)
	{
		foreach (string key in keyList) {
			_prefabDict [key] = Resources.Load ("Prefab/MapObject/" + key) as GameObject;
		}
	}

	public MapObject Get (StageData.ObjectData objectData)
	{
		GameObject go = Instantiate (_prefabDict [objectData.Key]) as GameObject;
		MapObject mapObject = go.GetComponent<MapObject> ();
		mapObject.Init (objectData.Position);
		_mapObjectList.Add (mapObject);
		return mapObject;
	}

	public void StopAllTween ()
	{
		foreach (MapObject mapObject in _mapObjectList) {
			UITweener tween = mapObject.GetComponent<UITweener> ();
			if (tween) {
				tween.enabled = false;
			}
		}
	}

	//エリアに合わせたモデルにする
	public void UpdateMapObject ()
	{
		foreach (MapObject mapObject in _mapObjectList) {
			mapObject.UpdateModel ();
		}
	}
}
