using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the content text and confirm image and has no logic of its own.
/// </summary>
public class TipsDialogView : MonoBehaviour {
	public Text m_Content;
	public Image m_SureImg;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
