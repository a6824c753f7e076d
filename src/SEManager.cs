/*
 * Plays one-shot sound effects by clip name on a single AudioSource; a duplicate instance removes
 * only this component.
 */
using System;
using UnityEngine;

/// <summary>
/// SE manager.
/// </summary>
public class SEManager : SingletonMonoBehaviour<SEManager>
{
	[SerializeField] AudioClip[] _clips;
	AudioSource _audioSource;

	void Awake ()
	{
		if (this != Instance) {
			Destroy (this);
			return;
		}
		_audioSource = gameObject.AddComponent<AudioSource> ();
	}

	public void PlaySE (string seName)
	{
		_audioSource.PlayOneShot (Array.Find (_clips, clip => clip.name == seName));
	}
}
