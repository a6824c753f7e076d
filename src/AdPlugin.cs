/*
 * Bridges ads on Android. Each public method logs and then calls a named method on the shared Java
 * object held by CommonNativeManager, so it works only after that manager's Awake has created its
 * plugin.
 */
using UnityEngine;

/// <summary>
/// Ad plugin.
/// Android用
/// </summary>
public class AdPlugin : NativePlugin
{
	public void Init ()
	{
		// Passes null to the base NativePlugin.Init.
		Init (null);
	}
	
	public void ShowSplashAd (int scene, int playCount)
	{
		Debug.Log ("ShowSplashAd : " + scene);
		// Scene 0 uses the same call as the leaderboard ad and sends no play count. Other scenes
		// pass playCount along.
		if (scene == 0) {
			SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("showOptionalAdRank");
		} else {
			SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("showOptionalAd", playCount);
		}
	}
	
	public void AddAdToLeaderBoard ()
	{
		Debug.Log ("AddAdToLeaderBoard");
		
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("showOptionalAdRank");
	}
	
	public void UpdateAdWithScene (int sceneNo)
	{
		Debug.Log ("UpdateAdWithScene");
		
		UpdateAdInAndroid (sceneNo);
	}
	
	public void OpenHouseAd ()
	{
		Debug.Log ("Open House Ads");
		
		OpenHouseAdInAndroid ();
	}

	public void UpdateAdInAndroid (int scene)
	{
		Debug.Log ("UpdateAdInAndroid : " + scene);
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("updateAd", scene);
	}
	
	public void OpenHouseAdInAndroid ()
	{
		Debug.Log ("Open House Ads Android");
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("OpenHouseAd");
	}
	
	public void ShowWallAd ()
	{
		Debug.Log ("ShowWallAd");
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("showWallAd");
	}
}
