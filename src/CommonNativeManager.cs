/*
 * Holds the common native plugin and exposes its Android Java object, which AdPlugin uses for
 * every call. On each scene load it sends analytics reports and raises the play count when level 4
 * loads. It then asks AdManager to update ads for the new level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Common native manager.
/// </summary>
public class CommonNativeManager : SingletonMonoBehaviour<CommonNativeManager>
{
	CommonNativePlugin _commonNativePlugin;
	
	public AndroidJavaObject CommonAndroidPlugin { get { return _commonNativePlugin.AndroidPlugin; } }
	
	
	void Awake ()
	{
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
		_commonNativePlugin = gameObject.AddComponent<CommonNativePlugin> ();
		_commonNativePlugin.Init ();
	}
	
	void OnLevelWasLoaded (int level)
	{
		Debug.Log ("OnLevelWasLoaded + " + level);
		if (level == 3) {//StageNo
			_commonNativePlugin.ReportToFlurry (Config.FLURRY_GAME_START_KEY);
			_commonNativePlugin.ReportToFlurry (string.Format (Config.FLURRY_GAME_START_LEVEL_KEY, GameCalculator.GetStageNo ()));
		} else if (level == 4) {//Game
			SingletonMonoBehaviour<GameDataManager>.Instance.IncreasePlayCount ();
			ReportPlayCountToFlurryIfNeeded ();
		}
		// A TitleCount of 0 skips the ad update here, because AdManager.Start already updates ads
		// for the loaded level through OnInitNative.
		if (SingletonMonoBehaviour<SceneManager>.Instance.TitleCount == 0) {
			//起動の時、broadcast前に呼ばれると困るので、１回スキップ
			return;
		}
		
		SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene (level);
	}
	
	void ReportPlayCountToFlurryIfNeeded ()
	{
		int playCount = SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount ();
		// Reports thin out as the count grows: every count up to 10, then each tenth up to 100,
		// each hundredth up to 1000, and so on. For example, 7, 40, 300, 5000 and 20000 are sent,
		// 45 and 150 are not, and nothing above 100000 is sent.
		if (playCount <= 10) {
			_commonNativePlugin.ReportToFlurry (string.Format (Config.FLURRY_PLAY_COUNT_KEY_FORMAT, playCount));
		} else if (playCount <= 100 && playCount % 10 == 0) {
			_commonNativePlugin.ReportToFlurry (string.Format (Config.FLURRY_PLAY_COUNT_KEY_FORMAT, playCount));
		} else if (playCount <= 1000 && playCount % 100 == 0) {
			_commonNativePlugin.ReportToFlurry (string.Format (Config.FLURRY_PLAY_COUNT_KEY_FORMAT, playCount));
		} else if (playCount <= 10000 && playCount % 1000 == 0) {
			_commonNativePlugin.ReportToFlurry (string.Format (Config.FLURRY_PLAY_COUNT_KEY_FORMAT, playCount));
		} else if (playCount <= 100000 && playCount % 10000 == 0) {
			_commonNativePlugin.ReportToFlurry (string.Format (Config.FLURRY_PLAY_COUNT_KEY_FORMAT, playCount));
		}
	}
	
	public void ShowAppStoreInApp (int id)
	{
		_commonNativePlugin.ShowAppStoreInApp (id);
	}
	
	public void ShowReviewPopUp ()
	{
		_commonNativePlugin.ShowReviewPopUp ();
	}
}
