/*
 * Saves the high score, reports the score to the ranking, and chooses a message and button from
 * the rounded percent.
 */
using UnityEngine;

/// <summary>
/// Result manger.
/// </summary>
public class ResultManger : SingletonMonoBehaviour<ResultManger>
{
	[SerializeField] UILabel _resultLabel;
	//0:80%以下
	//1:100%未満
	//2:100%以上
	//3:最新作以下
	[SerializeField] GameObject[] messageList;
	//0:Retry
	//1:Next Stage
	//2:Back to Title
	[SerializeField] GameObject[] buttonList;

	
	void Awake ()
	{
		if (this != Instance) {
			// Destroys only this component, not its GameObject.
			Destroy (this);
			return;
		}
	}
	
	void Start ()
	{
		SingletonMonoBehaviour<BGMManager>.Instance.PlayBGM ("BGM_Result", 0.9f);
		
		float score = SingletonMonoBehaviour<CacheManager>.Instance.Score;
		int stageNo = SingletonMonoBehaviour<CacheManager>.Instance.StageNo;
		bool isNewRecord = SingletonMonoBehaviour<GameDataManager>.Instance.UpdateHighScore (score, stageNo);

		if (isNewRecord) {
			SingletonMonoBehaviour<CommonNativeManager>.Instance.ShowReviewPopUp ();
		}
		
		int scoreInRank = Mathf.RoundToInt (score * 100);
		SingletonMonoBehaviour<RankingManager>.Instance.ReportScore (stageNo, scoreInRank);
		
		_resultLabel.text = scoreInRank + "%";

		// For example, 0.79 gives 79, message 0 and Retry. 0.95 gives 95, message 1 and Retry. 100
		// or more gives Next Stage, or on the last stage (STAGE_NUM) message 3 and Back to Title.
		if (scoreInRank < 80) {
			messageList [0].SetActive (true);
			buttonList [0].SetActive (true);
		} else if (scoreInRank < 100) {
			messageList [1].SetActive (true);
			buttonList [0].SetActive (true);
		} else if (stageNo == ValueData.STAGE_NUM) {
			messageList [3].SetActive (true);
			buttonList [2].SetActive (true);
		} else {
			messageList [2].SetActive (true);
			buttonList [1].SetActive (true);
		}
	}

	public void Retry ()
	{
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade ("Game");
	}

	public void NextStage ()
	{
		SingletonMonoBehaviour<CacheManager>.Instance.StageNo++;
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade ("Game");
	}

	//タイトルはステージ選択から開く
	public void BackToTitle ()
	{
		// TitleManager.Start reads and clears this flag to open stage select directly.
		PlayerPrefs.SetInt ("ShowSelect", 1);
		SingletonMonoBehaviour<SceneManager>.Instance.MoveSceneFade ("Title");
	}
}
