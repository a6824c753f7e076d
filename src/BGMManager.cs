/*
 * Fades background music in and out: PlayBGM starts a named clip at volume 0, FadeOutBGM turns the
 * fade speed negative, and Update steps the volume each frame.
 */
using System;
using UnityEngine;

/// <summary>
/// BGM manager.
/// </summary>
public class BGMManager : SingletonMonoBehaviour<BGMManager>
{
	[SerializeField] AudioClip[] _clips;
	AudioSource _audioSource;
	//1秒あたりの音量の変化(マイナスでフェードアウト)
	float _fadeSpeed;

	void Awake ()
	{
		if (this != Instance) {
			Destroy (this);
			return;
		}
		_audioSource = gameObject.AddComponent<AudioSource> ();
	}

	//名前のBGMを音量0からspeedでフェードインして流す
	public void PlayBGM (string bgmName, float speed)
	{
		_audioSource.clip = Array.Find (_clips, clip => clip.name == bgmName);
		_audioSource.volume = 0;
		_fadeSpeed = speed;
		_audioSource.Play ();
	}

	public void FadeOutBGM (float speed)
	{
		_fadeSpeed = -speed;
	}

	void Update ()
	{
		if (_fadeSpeed == 0) {
			return;
		}
		// At speed 0.5 a fade-in takes 2 seconds; clamping lands the volume on exactly 0 or 1, so
		// the checks below can end the fade.
		_audioSource.volume = Mathf.Clamp01 (_audioSource.volume + _fadeSpeed * Time.deltaTime);
		if (_audioSource.volume == 0) {
			_audioSource.Stop ();
			_fadeSpeed = 0;
		} else if (_audioSource.volume == 1) {
			_fadeSpeed = 0;
		}
	}
}
