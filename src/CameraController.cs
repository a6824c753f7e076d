/*
 * Places the camera around the player. Init puts it at the side-view opening offset;
 * MoveStartPoint tweens it behind the player and, after the same 0.8 seconds, turns on following
 * and starts the game. LateUpdate then ties only its z to the player.
 */
using UnityEngine;

/// <summary>
/// Camera controller.
/// オープニングではスポーン地点を横から見て、スタートからはプレイヤーを後ろから追う
/// </summary>
public class CameraController : SingletonMonoBehaviour<CameraController>
{
	//スタート後のプレイヤーからの位置
	static readonly Vector3 OFFSET = new Vector3 (0, 3f, -6f);
	//オープニングのプレイヤーからの位置
	static readonly Vector3 OPENING_OFFSET = new Vector3 (6f, 2f, -6f);
	const float MOVE_TIME = 0.8f;
	const float SHAKE_TIME = 0.2f;
	const float SHAKE_RATE = 0.1f;

	Player _player;
	bool _isFollowing;

	public void Init (Player player)
	{
		_player = player;
		transform.position = player.transform.position + OPENING_OFFSET;
	}

	//zの地点を見たまま、powerに合わせて上に揺らして戻す
	public void Shake (float z, float power)
	{
		Vector3 pos = new Vector3 (transform.position.x, transform.position.y, z + OFFSET.z);
		// The tween drops the camera back to its place; power 10 starts it 1 unit higher, since
		// SHAKE_RATE is 0.1.
		TweenPosition.Begin (gameObject, SHAKE_TIME, pos).from = pos + Vector3.up * (power * SHAKE_RATE);
	}

	//スタートの位置に移ってからゲーム開始
	public void MoveStartPoint ()
	{
		TweenPosition.Begin (gameObject, MOVE_TIME, _player.transform.position + OFFSET);
		StartCoroutine (this.DelayMethod (MOVE_TIME, () => {
			_isFollowing = true;
			SingletonMonoBehaviour<GameManager>.Instance.StartGame ();
		}));
	}

	void LateUpdate ()
	{
		if (_isFollowing) {
			transform.setPositionZ (_player.transform.position.z + OFFSET.z);
		}
	}
}
