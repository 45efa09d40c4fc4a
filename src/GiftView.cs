/*
 * Shows the collected gift count out of four. Start draws it once and then subscribes Reflush to
 * "Gift_Reflush"; OnDestroy detaches that same handler.
 */
using UnityEngine.UI;
using UnityEngine;

public class GiftView : MonoBehaviour {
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
        // The denominator is fixed, so GiftNum 3 reads "3/4".
        m_Txt.text = Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum +"/4";
    }

    public void InitEventListener()
    {
        Engine.EventsMgr.Instance.AttachEvent("Gift_Reflush", Reflush);
    }

    void RemoveEventListener()
	{
        Engine.EventsMgr.Instance.DetachEvent("Gift_Reflush", Reflush);
    }
}
