/*
 * Controls the main menu screen. Start shows the gift count, applies the saved background, builds
 * the selected weapon preview and subscribes Reflush to "Main_Menu_Reflush" so that event rebuilds
 * the preview. The buttons open the shop or settings panels, switch and save the background, or
 * start a game, and any pointer press on this object also starts a game. Escape closes an open
 * panel before passing the request to Android. Enabling or disabling the object resumes or pauses
 * GameManager.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using UnityEngine.EventSystems;

public class MainMenuView : MonoBehaviour, IPointerDownHandler
{
    public Transform m_sysView;
    public Transform m_shopView;
    /// <summary>
    /// Static, so the value is shared by all instances and outlives this view; Start resets it to
    /// true.
    /// </summary>
    public static bool m_isShopGift = true;
    public Transform m_shopBtn;
    public Transform m_pauseView;
    public Text m_Gift;
    public Image m_GgImage;
    public Transform m_WeasponBg;
    private GameObject m_WeasponObj;
    public SkeletonAnimation m_CpuskeletonAnimation;
    /// <summary>
    /// Mirrors UserInfo.UiBgInd: 0 selects background_1 and any other value selects background.
    /// </summary>
    int m_bgViewInd;
    // Use this for initialization
    void Start()
    {
        m_Gift.text = Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum.ToString()+"/4";
        m_bgViewInd = Util.Singleton<GameManager>.Instance.m_UserInfo.UiBgInd;
        if (m_bgViewInd==0)
        {
            m_GgImage.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/background_1");
        }else
        m_GgImage.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/background");


        // The preview is drawn before subscribing, so the weapon shows even if the event never
        // fires.
        Reflush(null);
        InitEventListener();
        m_isShopGift = true;
        // The shop button pops in from zero to full scale over 0.3 s.
        m_shopBtn.localScale = Vector3.zero;
        m_shopBtn.DOScale(1, 0.3f);
    }
    public void Reflush(object data)
    {
        // Only one preview may sit under m_WeasponBg. SetParent(null) detaches the old one at
        // once, because Destroy only takes effect at the end of the frame.
        if (m_WeasponObj !=null)
        {
            m_WeasponObj.transform.SetParent(null);
            GameObject.Destroy(m_WeasponObj);
        }
        int weaponind = Util.Singleton<GameManager>.Instance.m_UserInfo.WeapsonInd;
        // WeapsonInd indexes AppConst.WeaponPath, which supplies the prefab name under
        // Prefab/Weapons/.
        GameObject weapobj = UnityEngine.GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weapons/" + AppConst.WeaponPath[weaponind]));
        weapobj.transform.SetParent(m_WeasponBg);
        weapobj.transform.localPosition = new Vector3(0, 0, 0);
        weapobj.transform.localScale = Vector3.one;
        m_WeasponObj = weapobj;
    }
    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back key, closes the settings panel first, then the
        // shop. Only when neither is open is "doback" sent to Android, with callbacks that do
        // nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_sysView.gameObject.activeSelf)
            {
                m_sysView.gameObject.SetActive(false);
            }
            else if (m_shopView.gameObject.activeSelf)
            {
                m_shopView.gameObject.SetActive(false);
            }
            else
            {
                ControlsBase<AndroidControl>.Instance.CallAndroidFunc("doback", string.Empty, ()=>{} ,()=>{});
            }
        }
    }
    void OnDestroy()
    {
        RemoveEventListener();
    }

    /// <summary>
    /// Hiding the menu pauses GameManager and showing it resumes it; OnEnable runs before Start.
    /// </summary>
    void OnDisable()
    {
        Util.Singleton<GameManager>.Instance.OnPause();
    }

    void OnEnable()
    {
        Util.Singleton<GameManager>.Instance.OnResume();
    }

	public void ClickCus()
	{
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_shopView.gameObject.SetActive(true);
        
    }
	public void ClickStart()
	{
        AudioManager.PlayEffectAudio("button_click", false, false);
        // A new game always begins with m_bleed 2 and score 0 before "MainGame" loads.
        Util.Singleton<GameManager>.Instance.m_bleed = 2;
        Util.Singleton<GameManager>.Instance.m_scoreNum = 0;
        Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainGame");
    }

	public void ClickSys()
	{
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_sysView.gameObject.SetActive(true);
    }
	public void ClickBgCg()
	{
        AudioManager.PlayEffectAudio("button_click", false, false);
        // Switches between the two backgrounds on this object's own Image and stores the choice in
        // UiBgInd, so the next Start restores it.
        if (m_bgViewInd==0)
        {
            m_bgViewInd = 1;
            GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/Ui/HD/background");
            Util.Singleton<GameManager>.Instance.m_UserInfo.UiBgInd = 1;
        }else
        {
            m_bgViewInd = 0;
            GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/Ui/HD/background_1");
            Util.Singleton<GameManager>.Instance.m_UserInfo.UiBgInd = 0;
        }
    }

    public void InitEventListener()
    {
        Engine.EventsMgr.Instance.AttachEvent("Main_Menu_Reflush", Reflush);
    }

    void RemoveEventListener()
    {
        Engine.EventsMgr.Instance.DetachEvent("Main_Menu_Reflush", Reflush);
    }

    void OnClick(BaseEventData pointData)
    {
        ClickStart();
    }

    /// <summary>
    /// A press anywhere on this object starts a game, just like ClickStart.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        ClickStart();
    }
}
