/*
 * Plays the title screen and its tween into stage select. It opens stage select at once when
 * ResultManger.BackToTitle has set the flag.
 */
using UnityEngine;

/// <summary>
/// Title manager.
/// </summary>
public class TitleManager : SingletonMonoBehaviour<TitleManager>
{
	[SerializeField] GameObject cover;
	[SerializeField] GameObject tapToStart;
	[SerializeField] TweenPosition title;
	[SerializeField] TweenPosition bottomMenu;
	[SerializeField] TweenPosition selectFrameTop;
	[SerializeField] TweenPosition selectFrameBot;
	
	void Awake ()
	{
		if (this != Instance) {
			Destroy (this);
			return;
		}
	}
	
	void Start ()
	{
		SingletonMonoBehaviour<CacheManager>.Instance.Refresh ();
		if (PlayerPrefs.GetInt ("ShowSelect", 0) == 1) {
			PlayerPrefs.SetInt ("ShowSelect", 0);
	
			// Zero delay and duration make the title and menu jump straight to their end, while
			// the bottom frame keeps its duration.
			title.delay = 0; title.duration = 0;
			bottomMenu.delay = 0; bottomMenu.duration = 0;
			selectFrameBot.delay = 0;
			TapToStart ();
		}

		StartCoroutine (this.DelayMethod (0.02f, () => {
			SingletonMonoBehaviour<BGMManager>.Instance.PlayBGM ("BGM_Title", 10f);
		}));
		


	}

	//タップでステージ選択を出す
	public void TapToStart ()
	{
		SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene(1, false);

		tapToStart.SetActive (false);
		cover.SetActive (false);

		title.PlayForward ();
		bottomMenu.PlayForward ();
		selectFrameBot.PlayForward ();
		// The top frame starts once the bottom frame's tween has had time to finish.
		selectFrameTop.delay = selectFrameBot.duration;
		selectFrameTop.PlayForward ();
	}
}
