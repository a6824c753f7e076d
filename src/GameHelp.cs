/*
 * Gates the opening on the help panel: Init shows help once, clearing CacheManager's flag, or else
 * plays the opening at once; closing the panel plays it.
 */
using UnityEngine;

/// <summary>
/// Game help.
/// ステージ選択からのゲームではヘルプを出し、閉じたらオープニング
/// </summary>
public class GameHelp : MonoBehaviour
{
	public void Init ()
	{
		if (!SingletonMonoBehaviour<CacheManager>.Instance.NeedToShowHelp) {
			SingletonMonoBehaviour<GameManager>.Instance.PlayOpening ();
			return;
		}
		SingletonMonoBehaviour<CacheManager>.Instance.NeedToShowHelp = false;
		gameObject.SetActive (true);
	}

	//閉じるボタン
	public void CloseHelp ()
	{
		gameObject.SetActive (false);
		SingletonMonoBehaviour<GameManager>.Instance.PlayOpening ();
	}
}
