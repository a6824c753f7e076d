/*
 * Runs one play session as a GameState machine. Awake freezes time, and Start builds the map,
 * player, camera and background. The opening, start, pause, game-over and clear steps then move
 * the state and Time.timeScale, and pause and resume tell AdManager which ads to show. GameEnd
 * stores the score and clear flag in CacheManager and, after a delay, fades to the Result scene.
 */
using UnityEngine;

public class GameManager : SingletonMonoBehaviour<GameManager>
{
	GameState _state;
	public GameState State { get { return _state; } }

	const float PLAYER_SPEED = 7.1f;
	/// <summary>
	/// For example, a stage GameSpeed of 1.5 gives 7.1 × 1.5 = 10.65.
	/// </summary>
	public float PlayerSpeed { get { return PLAYER_SPEED * GameSpeed; } }
	
	[SerializeField] GameObject start;
	[SerializeField] GameObject clear;

	float _gameSpeed = 1.0f;
	public float GameSpeed { get { return _gameSpeed; } }

	void Awake ()
	{
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}

		//PauseしてやらないとiOSが重くなる
		Time.timeScale = 0;
	}
	
	void Start ()
	{
		SingletonMonoBehaviour<MapManager>.Instance.Init ();
		GameObject player = Instantiate (Resources.Load ("Prefab/MapObject/Player")) as GameObject;
		player.SetActive (true);
		
		// Read after MapManager.Init has loaded StageData. Until then GameSpeed stays 1.0.
		_gameSpeed = SingletonMonoBehaviour<MapManager>.Instance.StageData.GameSpeed;

		player.transform.position = SingletonMonoBehaviour<MapManager>.Instance.StageData.SpwanPoint;
		// Y is forced to 0 whatever the stage's spawn point holds.
		player.transform.position = new Vector3(player.transform.position.x, 0, player.transform.position.z);
		player.GetComponent<Player> ().Init ();

		SingletonMonoBehaviour<PlayerController>.Instance.Init (player);
		SingletonMonoBehaviour<CameraController>.Instance.Init (player.GetComponent<Player>());
		SingletonMonoBehaviour<MapManager>.Instance.CreateMapIfNeeded ();
		SingletonMonoBehaviour<BackgroundManager>.Instance.Init ();
		SingletonMonoBehaviour<GameUIManager>.Instance.Help.Init ();
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Only a pause while Playing opens the pause panel. Leaving the app during the opening or
		// after game over changes nothing.
		if (pauseStatus && _state == GameState.Playing) {
			Pause ();
		}
	}

	/// <summary>
	/// Sets timeScale to 1 so the opening fall animates. The state is Opening, which
	/// PlayerController does not move.
	/// </summary>
	public void PlayOpening ()
	{
		_state = GameState.Opening;
		Time.timeScale = 1;
		SingletonMonoBehaviour<PlayerController>.Instance.Player.ChangeBody (Player.BodyType.OpeningFall);
	}

	//Paueの開始
	public void Pause ()
	{
		//二重処理防止
		if (_state == GameState.Pause)
			return;
		
		// Table key 10000 lists only Rectangle, so no splash shows even with canSplash true.
		SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene (10000, true);
		
		_state = GameState.Pause;
		Time.timeScale = 0;
		SingletonMonoBehaviour<GameUIManager>.Instance.PausePanel.SetActive (true);
	}
	
	//Pauseの終了
	public void Resume ()
	{
		_state = GameState.Playing;
		Time.timeScale = 1;
		SingletonMonoBehaviour<GameUIManager>.Instance.PausePanel.SetActive (false);
		
		// Key 3 lists only Banner, so resuming shows no splash either.
		SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene (3, true);
	}

	public void OnFinishedOpeningFall ()
	{
		SingletonMonoBehaviour<CameraController>.Instance.Shake (transform.position.z, 3.0f); 
		StartCoroutine (this.DelayMethod (1.0f, SingletonMonoBehaviour<CameraController>.Instance.MoveStartPoint));
	}

	public void StartGame ()
	{
		start.SetActive (false);
		_state = GameState.Playing;
		Time.timeScale = 1;
	}

	//ゲームオーバー処理
	public void GameOver (bool isCollision)
	{
		//二重処理防止
		if (_state == GameState.GameOver)
			return;
		_state = GameState.GameOver;

		//全てのTweenを止める
		if (!isCollision) {
			// Only a fall stops tweens. After a collision the pooled objects keep animating.
			SingletonMonoBehaviour<MapManager>.Instance.ObjectPool.StopAllTween ();
		}
		
		SingletonMonoBehaviour<PlayerController>.Instance.Player.ChangeBody (isCollision ? Player.BodyType.DeadCollistion:Player.BodyType.DeadFall);

		GameEnd (false);
	}
	
	//ゲームクリア処理
	public void GameClear ()
	{
		//二重処理防止
		if (_state == GameState.GameClear)
			return;
		_state = GameState.GameClear;
		
		GameEnd (true);
	}

	void GameEnd (bool isClear)
	{
		SingletonMonoBehaviour<BackgroundManager>.Instance.StopAnimation ();
		SingletonMonoBehaviour<CacheManager>.Instance.Score = SingletonMonoBehaviour<MapManager>.Instance.GetDistancePer ();
		SingletonMonoBehaviour<CacheManager>.Instance.IsClear = isClear;
		SingletonMonoBehaviour<GameUIManager>.Instance.PausePanel.SetActive (false);
		
		SingletonMonoBehaviour<BGMManager>.Instance.FadeOutBGM (10.0f);
		// On clear, the sound plays at 2.9 s and Result loads at 4.0 s. On game over, the result
		// label shows at 1.2 s and Result loads at 1.2 + 1.5 = 2.7 s.
		float time = 1.2f;
		if (isClear) {
			time = 4.0f;
			clear.SetActive (true);
			StartCoroutine (this.DelayMethod (2.9f, () => {
				SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Clear");
			}));
		} else {
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_GameOver");
			StartCoroutine (this.DelayMethod (time, () => {
				SingletonMonoBehaviour<GameUIManager>.Instance.ShowResultLabel ();
			}));
			time += 1.5f;
		}
		StartCoroutine (this.DelayMethod (time, () => {
			SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade ("Result");
		}));
	}
}
