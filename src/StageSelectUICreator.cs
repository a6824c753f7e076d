/*
 * Keeps a single instance as a singleton. A duplicate destroys only its own component, not the
 * GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stage select ui creator.
/// StageSelectのボタンを生成するクラス
/// </summary>
public class StageSelectUICreator : SingletonMonoBehaviour<StageSelectUICreator>
{
	[SerializeField] GameObject _stageSelectPanel;
	const int BUTTON_NUM_FOR_UNION = 20;
	const int UNION_MOVE_DISTANCE = 700;
	
	void Awake ()
	{
		if (this != Instance) {
			Destroy (this);
			return;
		}
	}
}
