using UnityEngine;

/// <summary>
/// Scene manager.
/// マネージャーのオブジェクトをシーンをまたいで残し、シーンの移動を行う
/// </summary>
public class SceneManager : SingletonMonoBehaviour<SceneManager>
{
	string _sceneName;
	string _beforeSceneName;
	/// <summary>
	/// The scene before the last load.
	/// </summary>
	public string BeforeSceneName { get { return _beforeSceneName; } }

	int _titleCount;
	/// <summary>
	/// Times the title has shown; 0 until the first title is up.
	/// </summary>
	public int TitleCount { get { return _titleCount; } }

	void Awake ()
	{
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		_titleCount++;
	}

	void OnLevelWasLoaded (int level)
	{
		_beforeSceneName = _sceneName;
		_sceneName = Application.loadedLevelName;
		// The first title is counted by Start, after this message.
		if (level == 0 && _titleCount > 0) {
			_titleCount++;
		}
		//Loadシーンはそのままゲームへ
		if (_sceneName == "Load") {
			MoveSceneFade ("Game");
		}
	}

	public void MoveSceneFade (string sceneName)
	{
		StartCoroutine (this.DelayMethod (ValueData.SCENE_FADE_TIME, () => {
			UnityEngine.SceneManagement.SceneManager.LoadScene (sceneName);
		}));
	}
}
