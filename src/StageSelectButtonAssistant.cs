/*
 * Holds a stage number, set as a serialized field, that a button reports.
 */
using UnityEngine;

/// <summary>
/// ステージ選択ボタンにステージ番号を持たせるクラス
/// </summary>
public class StageSelectButtonAssistant : MonoBehaviour
{
	[SerializeField] int _stageNo;
	public int StageNo { get { return _stageNo; } }
}
