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
		// The flag is cleared at once so it opens straight to selection only once per setting.
		if (PlayerPrefs.GetInt ("ShowSelect", 0) == 1) {
			PlayerPrefs.SetInt ("ShowSelect", 0);
			 SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene(1, false);
	
			tapToStart.SetActive (false);
			cover.SetActive (false);
	
			// Zero duration and delay snap title and bottom menu into place; the select frame top
			// starts after the bottom finishes.
			title.delay = 0; title.duration = 0;
			title.PlayForward ();
			bottomMenu.delay = 0; bottomMenu.duration = 0;
			bottomMenu.PlayForward ();
			selectFrameBot.delay = 0;
			selectFrameBot.PlayForward ();
			selectFrameTop.delay = selectFrameBot.duration;
			selectFrameTop.PlayForward ();
		}

		// A short delay before the title music starts.
		StartCoroutine (this.DelayMethod (0.02f, () => {
			SingletonMonoBehaviour<BGMManager>.Instance.PlayBGM ("BGM_Title", 10f);
		}));
		


	}

}
