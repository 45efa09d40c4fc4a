using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the dialog's content text and has no logic of its own.
/// </summary>
public class RewardDialogView : ViewBase<RewardDialogView> {
	public Text m_Content;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
