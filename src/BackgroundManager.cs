/*
 * Shows only the background whose index equals MapManager's area number and plays a tween on Init;
 * UpdateUISprite is run again to follow a new area.
 */
using UnityEngine;

/// <summary>
/// Background manager.
/// エリアごとの背景
/// </summary>
public class BackgroundManager : SingletonMonoBehaviour<BackgroundManager>
{
	[SerializeField] GameObject[] _backgroundList;
	[SerializeField] UITweener _animation;

	public void Init ()
	{
		UpdateUISprite ();
		_animation.PlayForward ();
	}

	//今のエリアの背景だけを表示
	public void UpdateUISprite ()
	{
		for (int i = 0; i < _backgroundList.Length; i++) {
			_backgroundList [i].SetActive (i == SingletonMonoBehaviour<MapManager>.Instance.AreaNo);
		}
	}

	public void StopAnimation ()
	{
		_animation.enabled = false;
	}
}
