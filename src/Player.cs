/*
 * Shows one body model at a time and plays the opening drop. ChangeBody activates only the child
 * named exactly as the BodyType. OpeningFall lifts the player 10 units above where it stands and
 * lowers it at 20 units per second, about half a second, then sets Run and reports to GameManager.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Player.
/// プレイヤーキャラ(体の種類ごとの子モデルを持つ)
/// </summary>
public class Player : MonoBehaviour
{
	public enum BodyType
	{
		Run,
		Jump,
		Fly,
		OpeningFall,
		DeadCollistion,
		DeadFall,
		Ending,
	}

	//オープニングで落ちてくる高さと速さ
	const float OPENING_FALL_HEIGHT = 10f;
	const float OPENING_FALL_SPEED = 20f;

	Rigidbody _rigidbody;
	public Rigidbody Rigidbody { get { return _rigidbody; } }

	public void Init ()
	{
		_rigidbody = GetComponent<Rigidbody> ();
		ChangeBody (BodyType.Run);
	}

	//その名前の子モデルだけを表示
	public void ChangeBody (BodyType bodyType)
	{
		foreach (Transform child in transform) {
			child.gameObject.SetActive (child.name == bodyType.ToString ());
		}
		if (bodyType == BodyType.OpeningFall) {
			StartCoroutine (OpeningFall ());
		}
	}

	//上からスポーン地点に落ちる
	IEnumerator OpeningFall ()
	{
		Vector3 spawnPoint = transform.position;
		for (float height = OPENING_FALL_HEIGHT; height > 0; height -= OPENING_FALL_SPEED * Time.deltaTime) {
			transform.position = spawnPoint + Vector3.up * height;
			yield return null;
		}
		transform.position = spawnPoint;
		ChangeBody (BodyType.Run);
		SingletonMonoBehaviour<GameManager>.Instance.OnFinishedOpeningFall ();
	}
}
