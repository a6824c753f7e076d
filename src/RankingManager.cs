/*
 * Sends stage scores to the Android plugin under each stage's ranking key and opens the
 * leaderboard, then raises OnShowLeaderBoard for any listeners.
 */
using System;
using UnityEngine;

/// <summary>
/// Ranking manager.
/// リーダーボードへの送信と表示
/// </summary>
public class RankingManager : SingletonMonoBehaviour<RankingManager>
{
	public event Action OnShowLeaderBoard;

	public void ReportScore (int stageNo, int score)
	{
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("reportScore", Config.GetRankingKey (stageNo), score);
	}

	public void ShowLeaderBoard ()
	{
		SingletonMonoBehaviour<CommonNativeManager>.Instance.CommonAndroidPlugin.Call ("showLeaderBoard");
		if (OnShowLeaderBoard != null) {
			OnShowLeaderBoard ();
		}
	}
}
