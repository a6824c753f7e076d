/*
 * A placed floor, obstacle or goal. Init moves it, along with any TweenPosition path, to the given
 * spot and shows the current area's model. OnTriggerEnter acts only while playing and only for the
 * player: an obstacle ends the game, and the goal clears it and stops the player.
 */
using UnityEngine;

/// <summary>
/// Map object.
/// 床、障害物、ゴール
/// </summary>
public class MapObject : MonoBehaviour
{
	public enum MapObjectType
	{
		Floor,
		Obstacle,
		Goal,
	}

	[SerializeField] MapObjectType _type;

	public void Init (Vector3 position)
	{
		transform.position = position;
		//動くオブジェクトは置いた位置から動かす
		TweenPosition tween = GetComponent<TweenPosition> ();
		if (tween) {
			// A path from (0,0,0) to (0,2,0) placed at (1,0,5) becomes (1,0,5) to (1,2,5).
			tween.from = tween.from + position;
			tween.to = tween.to + position;
		}
		UpdateModel ();
	}

	//エリアの番号のモデル(Area0, Area1, ...)だけを表示
	public void UpdateModel ()
	{
		string modelName = "Area" + SingletonMonoBehaviour<MapManager>.Instance.AreaNo;
		foreach (Transform child in transform) {
			child.gameObject.SetActive (child.name == modelName);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (SingletonMonoBehaviour<GameManager>.Instance.State != GameState.Playing || !other.GetComponent<Player> ()) {
			return;
		}
		if (_type == MapObjectType.Obstacle) {
			SingletonMonoBehaviour<GameManager>.Instance.GameOver (true);
		} else if (_type == MapObjectType.Goal) {
			SingletonMonoBehaviour<GameManager>.Instance.GameClear ();
			SingletonMonoBehaviour<PlayerController>.Instance.stop ();
		}
	}
}
