/*
 * Shows the user's gold in a Text. Start draws it once and then subscribes Reflush to
 * "Coin_Reflush"; OnDestroy detaches that same handler.
 */
using UnityEngine.UI;
using UnityEngine;

public class CoinView : MonoBehaviour {
	public Text m_Txt;
	// Use this for initialization
	void Start () {
	    Reflush(null);
	    InitEventListener();
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnDestroy()
	{
		RemoveEventListener();
	}

    public void Reflush(object data)
    {
        // Appending string.Empty turns the number into text, and the event payload is ignored.
        m_Txt.text = Util.Singleton<GameManager>.Instance.m_UserInfo.Gold+string.Empty;
    }

    public void InitEventListener()
    {
        Engine.EventsMgr.Instance.AttachEvent("Coin_Reflush", Reflush);
    }

    void RemoveEventListener()
	{
        Engine.EventsMgr.Instance.DetachEvent("Coin_Reflush", Reflush);
    }
}
