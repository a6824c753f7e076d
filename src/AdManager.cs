/*
 * Decides which ads to show for each scene number and passes the requests to an AdPlugin component
 * that Awake adds to the same GameObject. Each scene number is looked up in a static table. A
 * table entry that lists Splash can trigger a splash ad, and every listed scene ends in an
 * updateAd call to the native side. Start hooks the plugin into the ranking manager's leaderboard
 * event and then runs the first ad update.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Ad manager.
/// </summary>
public class AdManager : SingletonMonoBehaviour<AdManager>
{

	AdPlugin _adPlugin;
	public bool IsReviewing { get { return _isReviewing; } }
	/// <summary>
	/// Stays true until OnInitNative runs. Only the exact string "true" keeps it true, so "True" or
	/// null sets it to false.
	/// </summary>
	bool _isReviewing = true;

	/// <summary>
	/// Maps to an empty list in the table, so this number passes the lookup, never shows a splash,
	/// and only reaches updateAd.
	/// </summary>
	const int HIDE_AD_NO = 1000;
	
	enum AdTypeWithScene
	{
		Banner,
		Rectangle,
		Splash,
	}

	void Awake ()
	{
		// A duplicate destroys its GameObject before any plugin is added. Its _adPlugin stays
		// null, so its public methods return early.
		if (this != Instance) {
			Destroy (this.gameObject);
			return;
		}
		_adPlugin = gameObject.AddComponent<AdPlugin> ();
		_adPlugin.Init ();
	}
	

	void Start ()
	{
		if (!_adPlugin) {
			return;
		}
		
		SingletonMonoBehaviour<RankingManager>.Instance.OnShowLeaderBoard += _adPlugin.AddAdToLeaderBoard;
		
		//広告の更新
		OnInitNative ("false");
	}
	
	void OnInitNative (string isReviewing)
	{
		_isReviewing = isReviewing == "true";
		// canSplash is false here, so if the loaded level is 0, this call gets only updateAd and
		// skips its splash.
		UpdateAdWithScene (Application.loadedLevel, false);
		Debug.Log ("OnInitNative : " + _isReviewing);
		if (!_isReviewing) {
			CARewardHelper.Init ();
		}
	}

	//ゲームの各シーンに合わせて広告を出すよ
	public void UpdateAdWithScene (int sceneNo, bool canSplash = true)
	{
		if (!_adPlugin) {
			return;
		}
		
		if (!ENABLE_AD_WITH_SCENE_DICT.ContainsKey(sceneNo))
			return;

		List<AdTypeWithScene> adTypeList = ENABLE_AD_WITH_SCENE_DICT [sceneNo];
		// For example, arriving at scene 4 from "Game" with canSplash true shows a splash with the
		// saved play count. Arriving from "Title" or "StageSelect" does not.
		if (adTypeList.Contains (AdTypeWithScene.Splash) && SingletonMonoBehaviour<SceneManager>.Instance.BeforeSceneName != "Title" &&
			SingletonMonoBehaviour<SceneManager>.Instance.BeforeSceneName != "StageSelect" && canSplash) {
			_adPlugin.ShowSplashAd (sceneNo, SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount ());
		}
		_adPlugin.UpdateAdInAndroid (sceneNo);
	}
	 
	public void OpenHouseAd ()
	{
		if (_adPlugin) {
			_adPlugin.OpenHouseAd ();
		}
	}
	
	public void ShowWallAd ()
	{
		if (_adPlugin) {
			_adPlugin.ShowWallAd ();
		}
	}

	//どのシーンでどの広告を出すかの表
	static readonly Dictionary <int, List<AdTypeWithScene> > ENABLE_AD_WITH_SCENE_DICT = new Dictionary<int, List<AdTypeWithScene>>() {
		{0, new List<AdTypeWithScene>(){ AdTypeWithScene.Banner, AdTypeWithScene.Splash }},
		{1, new List<AdTypeWithScene>(){ AdTypeWithScene.Banner }},
		{2, new List<AdTypeWithScene>(){ AdTypeWithScene.Banner, AdTypeWithScene.Rectangle }},
		{3, new List<AdTypeWithScene>(){ AdTypeWithScene.Banner }},
		{4, new List<AdTypeWithScene>(){ AdTypeWithScene.Splash, AdTypeWithScene.Rectangle  }},
		{HIDE_AD_NO, new List<AdTypeWithScene>(){ }},
		{10000, new List<AdTypeWithScene>(){ AdTypeWithScene.Rectangle }},
	};
}
