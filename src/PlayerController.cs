/*
 * Moves the player each frame through PlayerPositionCalculator while the game is Playing or
 * GameClear and not paused. It ends the game when the player falls below y 0. Jump and Shot set an
 * upward speed that the calculator consumes, and OutsideForce is cleared after each step.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Player controller.
/// プレイヤーキャラの位置計算を行う
/// </summary>
public class PlayerController : SingletonMonoBehaviour<PlayerController>
{
	[SerializeField] Player _player;
	
	//ジャンプのY方向速度
	public float VelocityY;
	
	//プレイヤーキャラの位置計算を行うかどうか
	public bool IsControlling = false;
	
	//オブジェクトの挙動での作用力
	public Vector3 OutsideForce = Vector3.zero;
	
	public Player Player { get { return _player; } }
	
	/// <summary>
	/// Gravity grows with the square of GameSpeed and jump speed grows linearly, so JUMP_VELOCITY²
	/// / |GRAVITY| stays 156.25 / 47 at any speed. At speed 2 they are 25 and -188.
	/// </summary>
	public float GRAVITY { get { return -47.0f * SingletonMonoBehaviour<GameManager>.Instance.GameSpeed * SingletonMonoBehaviour<GameManager>.Instance.GameSpeed; } }

	public float JUMP_VELOCITY { get { return 12.5f * SingletonMonoBehaviour<GameManager>.Instance.GameSpeed; } }

	static readonly List<GameState> _enabledStateList = new List<GameState>() { GameState.Playing, GameState.GameClear };
	
	void Awake ()
	{
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
	}
	
	public void Init (GameObject player)
	{
		_player = player.GetComponent<Player>();
	}
	
	public void Jump ()
	{
		// A positive upward speed blocks a new jump. Only zero or a falling speed lets it through.
		if (VelocityY > 0) {
			return;
		}
		
		//初速をかける
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Jump");
		VelocityY = JUMP_VELOCITY;
		Vector3 pos = _player.transform.position;
		pos.y = 0;
		_player.Rigidbody.MovePosition (pos);
		_player.ChangeBody (Player.BodyType.Jump);
	}
	
	public void Shot ()
	{
		if (VelocityY > 0) {
			return;
		}
		
		//初速をかける
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Launch");
		// At speed 1 this is 12.5 × 1.9 = 23.75.
		VelocityY = JUMP_VELOCITY * 1.9f;
		Vector3 pos = _player.transform.position;
		pos.y = 0;
		_player.Rigidbody.MovePosition (pos);
		_player.ChangeBody (Player.BodyType.Fly);
		SingletonMonoBehaviour<CameraController>.Instance.Shake (_player.transform.position.z, 3.0f); 
	}

	void Update ()
	{
		if (_player == null ||
		    Time.timeScale == 0 ||
		    !_enabledStateList.Contains (SingletonMonoBehaviour<GameManager>.Instance.State) ||
			ending) {
			return;
		}
		
		//計算
		_player.transform.position = PlayerPositionCalculator.Calc (_player);

		//オブジェクトの挙動での作用力は1Piで止める
		OutsideForce = Vector3.zero;
		
		//死亡判定
		if (_player.transform.position.y < 0) {
			SingletonMonoBehaviour<GameManager>.Instance.GameOver (false);
		}
	}

	/// <summary>
	/// Once stop sets this flag, Update no longer moves the player.
	/// </summary>
	bool ending = false;
	public void stop ()
	{
		ending = true;
		TweenRotation.Begin (_player.gameObject, 0.35f, Quaternion.Euler (new Vector3 (0, 115, 0)));
		StartCoroutine (changePlayerBody ());
	}

	IEnumerator changePlayerBody ()
	{
		// The body changes 0.25 s in, while the 0.35 s turn is still running.
		yield return new WaitForSeconds(0.25f);
		_player.ChangeBody (Player.BodyType.Ending);
	}
}
