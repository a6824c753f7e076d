/*
 * Loads the current stage's data and fills an object pool. Each LateUpdate spawns objects close to
 * the player and switches to the next area once the player passes an area point. It also places
 * the best-score line and reports progress as a 0–1 ratio of the distance from spawn to goal.
 */
using UnityEngine;

/// <summary>
/// Map manager.
/// </summary>
public class MapManager : SingletonMonoBehaviour<MapManager>
{
	[SerializeField] GameObject _bestLine;
	StageData _stageData;
	
	public StageData StageData { get { return _stageData; } }

	MapObjectPool _objectPool;
	public MapObjectPool ObjectPool { get { return _objectPool; } }

	int _areaNo = 0;	
	
	public int AreaNo { 
		get { 
			// Stages 5 and 6 report area 2 as area 0.
			if ((SingletonMonoBehaviour<CacheManager>.Instance.StageNo == 5 || SingletonMonoBehaviour<CacheManager>.Instance.StageNo == 6) && _areaNo == 2) {
				return 0;
			}
			
			return _areaNo;
		} 
	}
	
	void Awake ()
	{
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
	}
	
	public void Init ()
	{
		//MapObjectPool
		_objectPool = gameObject.AddComponent<MapObjectPool> ();
		string levelName = Application.loadedLevelName;
		if (levelName.Contains("Stage")) {
			DestroyImmediate (GameObject.FindGameObjectWithTag("MapInfo"));
			// A level named "Stage12" yields 12, which then selects "Data/Stage12". A scene loaded
			// this way also drops its "MapInfo" object.
			SingletonMonoBehaviour<CacheManager>.Instance.StageNo = int.Parse(levelName.Substring("Stage".Length, levelName.Length - "Stage".Length));
		}

		string path = "Data/Stage" + SingletonMonoBehaviour<CacheManager>.Instance.StageNo;
		_stageData = Instantiate (Resources.Load (path)) as StageData;
		_objectPool.Prepare (_stageData.ContainMapObjectList);
		float bestScore = SingletonMonoBehaviour<GameDataManager>.Instance.LoadHighScore (SingletonMonoBehaviour<CacheManager>.Instance.StageNo);
		float distance = _stageData.GoalPoint.z - _stageData.SpwanPoint.z;
		// bestScore is a saved ratio, so with spawn z 0, goal z 500 and a best of 0.4 the line
		// sits at z 200. A best of 0 hides the line.
		_bestLine.transform.setPositionZ(distance * bestScore);
		_bestLine.transform.position = new Vector3 (_bestLine.transform.position.x, 0.25f, _bestLine.transform.position.z);
		_bestLine.SetActive (bestScore > 0);
	}

	//マップの生成
	public void CreateMapIfNeeded ()
	{
		Player player = SingletonMonoBehaviour<PlayerController>.Instance.Player;
		if (player == null) {
			return;
		}

		//将来作るべきマップのリストを取得し、あるべき場所にオブジェクトを作る
		for (int i = 0; i < _stageData.ObjectDataList.Count; ) {
			if (CreateMapObjectIfNeeded (_stageData.ObjectDataList [i], player)) {
				_stageData.ObjectDataList.RemoveAt (i);
			} else {
				i++;
			}
		}
	}

	bool CreateMapObjectIfNeeded (StageData.ObjectData objectData, Player player)
	{
		// Objects more than 30 units ahead wait. Anything nearer, including objects behind the
		// player, spawns now.
		if (objectData.Position.z - player.transform.position.z > 30f) {
			return false;
		}

		_objectPool.Get (objectData);

		return true;
	}

	void CheckSwitchArea ()
	{
		// Advances at most one area per frame and stops after the last switch point.
		if (_areaNo >= _stageData.SwitchAreaPointList.Count)
			return;
		
		if (SingletonMonoBehaviour<PlayerController>.Instance.Player == null)
			return;
		
		if (_stageData.SwitchAreaPointList [_areaNo] > SingletonMonoBehaviour<PlayerController>.Instance.Player.transform.position.z)
			return;
		
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Change");
		_areaNo++;
		
		//表示するマップオブジェクトの切り替え
		_objectPool.UpdateMapObject ();
		SingletonMonoBehaviour<BackgroundManager>.Instance.UpdateUISprite ();
	}
	
	void LateUpdate ()
	{
		CreateMapIfNeeded ();
		CheckSwitchArea ();
	}
	
	public float GetDistancePer ()
	{
		float totalDistance = _stageData.GoalPoint.z - _stageData.SpwanPoint.z;
		float playerDistance = SingletonMonoBehaviour<PlayerController>.Instance.Player.gameObject.transform.position.z - _stageData.SpwanPoint.z;
		return Mathf.Clamp (playerDistance / totalDistance, 0, 1);
	}
}
