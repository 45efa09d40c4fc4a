/*
 * Shows the user's level in a Text. Start draws it once and then subscribes Reflush to
 * "Lv_Reflush"; OnDestroy detaches that same handler.
 */
using UnityEngine.UI;
using UnityEngine;

public class LvView : MonoBehaviour {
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
        // The number is prefixed with "LV:", so Lv 7 reads "LV:7".
        m_Txt.text = "LV:" + Util.Singleton<GameManager>.Instance.m_UserInfo.Lv +string.Empty;
    }

    public void InitEventListener()
    {
        Engine.EventsMgr.Instance.AttachEvent("Lv_Reflush", Reflush);
    }

    void RemoveEventListener()
	{
        Engine.EventsMgr.Instance.DetachEvent("Lv_Reflush", Reflush);
    }
}
