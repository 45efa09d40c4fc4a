/*
 * Runs the level-complete screen. Start starts the endless pulse on all four gift backgrounds and
 * offers Next below four gifts or Get Gift at four or more. It loads one drink sprite per
 * collected gift and shows every slot but the newest, which showCupEffect reveals 0.5 s later. It
 * then shows the finished level and saves the user data. Next and Back both request interstitial
 * ad "2" and then continue at once, while Get Gift swaps this view for the dial view through
 * GameManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WinView : MonoBehaviour
{
    /// <summary>
    /// Gift slots 1 to 4 line up with GiftNum 1 to 4.
    /// </summary>
    public GameObject m_giftBg1;
    public GameObject m_giftBg2;
    public GameObject m_giftBg3;
    public GameObject m_giftBg4;
    public Image m_giftObj1;
    public Image m_giftObj2;
    public Image m_giftObj3;
    public Image m_giftObj4;
    public Text m_LvTxt;
    public Text m_giftTxt;
    public Button m_nextBtn;
    public Button m_getGiftBtn;

    void Start()
    {
        StartWinCartoon();
        // At exactly four gifts, or more, only the Get Gift button shows; otherwise only Next
        // shows.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum<4)
        {
            m_getGiftBtn.gameObject.SetActive(false);
            m_nextBtn.gameObject.SetActive(true);
        }
        else{
            m_getGiftBtn.gameObject.SetActive(true);
            m_nextBtn.gameObject.SetActive(false);
        }
        // For GiftNum n, this shows backgrounds 1 to n-1 and loads sprites 1 to n, leaving the nth
        // background to showCupEffect. For example, 3 shows bg1 and bg2 now and bg3 after 0.5 s. A
        // GiftNum of 0 or above 4 loads nothing.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum==1)
        {
            // The sprite name is 10000 plus the GiftInd entry, so an entry of 5 loads
            // "Texture/object_drink/10005".
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));

        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum==2)
        {
            m_giftBg1.gameObject.SetActive(true);
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
            m_giftObj2.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[1]));
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum==3)
        {
            m_giftBg1.gameObject.SetActive(true);
            m_giftBg2.gameObject.SetActive(true);
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
            m_giftObj2.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[1]));
            m_giftObj3.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[2]));
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum==4)
        {
            m_giftBg1.gameObject.SetActive(true);
            m_giftBg2.gameObject.SetActive(true);
            m_giftBg3.gameObject.SetActive(true);
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
            m_giftObj2.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[1]));
            m_giftObj3.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[2]));
            m_giftObj4.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[3]));
        }
        // Invoke looks the method up by its name string, so renaming showCupEffect stops the
        // reveal without any compile error.
        Invoke("showCupEffect",0.5f);
        // Shows Lv minus one, so Lv 6 gives "LEVEL5COMPLETED！".
        m_LvTxt.text = "LEVEL" + (Util.Singleton<GameManager>.Instance.m_UserInfo.Lv-1) + "COMPLETED！";
        // Saves the user data before any button press.
        Util.Singleton<SaveDataManager>.Instance.SaveData();

    }
    void showCupEffect()
    {

        // Reveals only the newest slot, the one Start left hidden.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 1)
        {
            m_giftBg1.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 2)
        {
            m_giftBg2.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 3)
        {
            m_giftBg3.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 4)
        {
            m_giftBg4.gameObject.SetActive(true);
        }
    }
	void Update()
    {
		
	}
    public void ClickNext()
    {
        // The ad callbacks are empty and nextGame runs right away, without waiting for the ad to
        // close.
        ControlsBase<AdControl>.Instance.ShowIntAd("2", () =>
        {
        }, () =>
        {
        });
        Util.Singleton<GameManager>.Instance.nextGame();
    }

    public void ClickBack()
    {
        ControlsBase<AdControl>.Instance.ShowIntAd("2", () =>
        {
        }, () =>
        {
        });
        Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
    }

    public void ClickGetGift()
    {
        // Reaches the sibling views through GameManager's m_MainGameView rather than through
        // fields of its own.
        Util.Singleton<GameManager>.Instance.m_MainGameView.m_WinView.gameObject.SetActive(false);
        Util.Singleton<GameManager>.Instance.m_MainGameView.m_DialView.gameObject.SetActive(true);
    }
    /// <summary>
    /// Each background loops forever, scaling x and y to 1.05 over 0.2 s and back to 1 over 0.2 s,
    /// for a 0.4 s pulse.
    /// </summary>
    public void StartWinCartoon()
    {
        Sequence pulseA = DOTween.Sequence();
        pulseA.Append(m_giftBg1.transform.DOScale(new Vector3(1.05f, 1.05f, 1.0f), 0.2f));
        pulseA.Append(m_giftBg1.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
        pulseA.SetLoops(-1);

        Sequence pulseB = DOTween.Sequence();
        pulseB.Append(m_giftBg2.transform.DOScale(new Vector3(1.05f, 1.05f, 1.0f), 0.2f));
        pulseB.Append(m_giftBg2.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
        pulseB.SetLoops(-1);

        Sequence pulseC = DOTween.Sequence();
        pulseC.Append(m_giftBg3.transform.DOScale(new Vector3(1.05f, 1.05f, 1.0f), 0.2f));
        pulseC.Append(m_giftBg3.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
        pulseC.SetLoops(-1);

        Sequence pulseD = DOTween.Sequence();
        pulseD.Append(m_giftBg4.transform.DOScale(new Vector3(1.05f, 1.05f, 1.0f), 0.2f));
        pulseD.Append(m_giftBg4.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
        pulseD.SetLoops(-1);
    }
}
