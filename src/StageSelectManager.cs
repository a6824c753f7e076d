/*
 * Handles the stage-select screen: buttons that open store pages, and the stage choice that stores
 * the stage and loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageSelectManager : MonoBehaviour
{
	//とりあえずリンク先は初回リリースのGoogle play
	public const string STORE_URL_1 = "https://play.google.com/store/apps/details?id=jp.co.norvetro.GoalGod&hl=ja";
	public const string STORE_URL_2 = "https://play.google.com/store/apps/details?id=jp.co.norvetro.GoalGod2&hl=ja";
	public const string STORE_URL_3 = "https://play.google.com/store/apps/details?id=jp.co.norvetro.GoalGod3D&hl=ja";
	

	[SerializeField] GameObject[] buttons;

	public void OpenGame1 ()
	{
		Application.OpenURL (STORE_URL_1);
	}
	
	public void OpenGame2 ()
	{
		Application.OpenURL (STORE_URL_2);
	}

	public void OpenGame3 ()
	{
		Application.OpenURL (STORE_URL_3);
	}
	
	//ステージを選択したので、setしてLoadを経てゲームシーンへ
	public void SelectStage ()
	{
		// Hides every button first, so no further button can be tapped during the load.
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].SetActive(false);
		}
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE ("SE_Button");
		
		//CacheにStageNoを保存
		int stageNo = UIButton.current.gameObject.GetComponent<StageSelectButtonAssistant>().StageNo;
		SingletonMonoBehaviour<CacheManager>.Instance.StageNo = stageNo;
		SingletonMonoBehaviour<CacheManager>.Instance.NeedToShowHelp = true;
		
		//シーンの移動
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Load", LoadSceneMode.Additive);

		// Key 2 lists Banner and Rectangle but no Splash, so canSplash has no effect here.
		SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene (2, true);
	}
}
