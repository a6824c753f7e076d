/*
 * Updates the distance bar and percent label every frame. It also holds the pause panel, help and
 * result label that other managers switch on and off.
 */
using UnityEngine;

/// <summary>
/// UI manager.
/// </summary>
public class GameUIManager : SingletonMonoBehaviour<GameUIManager>
{
	[SerializeField] GameObject _pausePanel;
	public GameObject PausePanel { get { return _pausePanel; } }
	
	[SerializeField] UIProgressBar _distanceBar;

	[SerializeField] UILabel _distancePerLabel;
	public GameHelp Help { get { return _help; } }
	[SerializeField] GameHelp _help;
	[SerializeField] UILabel _resultLabel;

	void Awake ()
	{
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}

		_resultLabel.gameObject.SetActive (false);
		// Starts hidden at zero scale so that ShowResultLabel can grow it with its TweenScale.
		_resultLabel.transform.localScale = Vector3.zero;
	}

	void LateUpdate ()
	{
		if (SingletonMonoBehaviour<PlayerController>.Instance.Player == null) {
			return;
		}
		float distancePer = SingletonMonoBehaviour<MapManager>.Instance.GetDistancePer ();
		_distanceBar.value = distancePer;
		// For example, a ratio of 0.456 shows "46%". The result label copies this text every
		// frame.
		_distancePerLabel.text = Mathf.RoundToInt (distancePer * 100) + "%";
		_resultLabel.text = _distancePerLabel.text;

	}

	public void ShowResultLabel ()
	{
		_resultLabel.gameObject.SetActive (true);
		_resultLabel.GetComponent<TweenScale> ().enabled = true;
		_resultLabel.GetComponent<TweenScale> ().ResetToBeginning ();
	}
}
