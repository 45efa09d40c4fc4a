/*
 * Runs the in-game screen of a fruit-cutting game: Start hands this view to GameManager.startGame,
 * and GameManager then drives it through Init, addFruitGp, addWeaspon, addFruitCartoon, createGift
 * and the show methods. Taps on the view go through OnPointerDown to ClickHit, which fires the
 * held weapon or, when the second tool is armed, spawns four special weapons instead. Cut fruit
 * halves fly into a cup and trigger a juice splash on arrival, while coin and diamond pieces fly
 * to their counters and credit GameManager one unit each on landing. While enabled, the view polls
 * every ten seconds for an available ad and re-enables whichever of its two tool buttons is still
 * unused.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MainGameView : MonoBehaviour, IPointerDownHandler
{
    public Transform m_fruitGrpBg; 
    public Transform m_weasponBg;
    public Transform m_cartoonBg;
    /// <summary>
    /// Shared destination of every flying fruit half and the parent of the juice splashes that
    /// endCartoon creates.
    /// </summary>
    public Transform m_cartEndPos;
    public int m_weasponInd = 1;
    /// <summary>
    /// Parent of the drink animation spawned by createGift.
    /// </summary>
    public Transform m_giftStarPos;
    private int m_giftInd = 2;

    public Transform m_pauseView;
    public Transform m_DialView;

    /// <summary>
    /// m_endCoin and m_endDiamond are the world-space targets that coin and diamond pieces fly to.
    /// </summary>
    public Transform m_endCoin;
    public Transform m_endDiamond;

    public GameObject m_faileEffect;
    /// <summary>
    /// Currently held weapon; addWeaspon spawns nothing while this is non-null.
    /// </summary>
    public WeaponsView m_weaspon;
    public WinView m_WinView;
    public Transform m_FaileView;
    public Text m_CutSrc;
    public GuidView m_guidView;

    /// <summary>
    /// Current fruit group, set by addFruitGp; addWeaspon reads it, so a group must exist first.
    /// </summary>
    private FruitGroupMain m_fruitGp;

    public Slider m_ExpSlider;
    public Text m_ExpTxt;
    public CupView m_CupView;

    public Image m_GgImage;
    
    public Image m_bleed1;
    public Image m_bleed2;

    public Button m_btnTool1;
    public Button m_btnTool2;
	public Image m_adLogo1;
	public Image m_adLogo2;
    /// <summary>
    /// Copied from the saved UI background index in Start; 0 selects background_1 and any other
    /// value selects background.
    /// </summary>
    int m_bgViewInd;
    
    /// <summary>
    /// Score pulse tween, killed and rebuilt on each flushScoreTxt call.
    /// </summary>
    Sequence m_scoreSequence;
	/// <summary>
	/// InvokeRepeating in OnEnable runs this 1 second after enabling and then every 10 seconds. It
	/// asks Android whether an ad is ready only while at least one tool is unused, and readyAd is
	/// the callback.
	/// </summary>
	void IsAdCatch()
	{
		if (!GameManager.Instance.m_isUseTool1 || !GameManager.Instance.m_isUseTool2)
		{
			ControlsBase<AndroidControl>.Instance.CallAndroidFunc("isCatchAd", string.Empty, readyAd);
		}
	}

	/// <summary>
	/// Each button and its ad badge come back only if that tool has not been used, so a used tool
	/// stays disabled for the rest of the game.
	/// </summary>
	void readyAd()
	{
		if (!GameManager.Instance.m_isUseTool1)
		{
			m_btnTool1.interactable = true;
			m_adLogo1.gameObject.SetActive(true);
		}
		
		if (!GameManager.Instance.m_isUseTool2)
		{
			m_btnTool2.interactable = true;
			m_adLogo2.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Disables both tools at once, even though only one was clicked; the next poll re-enables any
	/// tool that is still unused.
	/// </summary>
	void onToolClick()
	{
		m_btnTool1.interactable = false;
		m_btnTool2.interactable = false;
		m_adLogo1.gameObject.SetActive(false);
        m_adLogo2.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Stops the poll while hidden; OnEnable starts it again.
	/// </summary>
	void OnDisable()
	{
		this.CancelInvoke("IsAdCatch");
	}

	/// <summary>
	/// Buttons start disabled with badges hidden until the first poll, one second later, reports an
	/// ad.
	/// </summary>
	void OnEnable()
	{
		m_btnTool1.interactable = false;
		m_btnTool2.interactable = false;
		m_adLogo1.gameObject.SetActive(false);
        m_adLogo2.gameObject.SetActive(false);
        
		this.InvokeRepeating("IsAdCatch", 1.0f, 10.0f);
	}

    void Start()
    {
        // Creates an empty sequence so the Kill call in flushScoreTxt always has a target.
        m_scoreSequence = DOTween.Sequence();
        GameManager.Instance.startGame(SaveDataManager.Instance.getUserInfo().Lv, this, m_FaileView);
        m_bgViewInd = GameManager.Instance.m_UserInfo.UiBgInd;
        if (m_bgViewInd == 0)
        {
            m_GgImage.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/background_1");
        }
        else
        {
            m_GgImage.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/background");
        }
        // Calls through GameManager.Instance.m_MainGameView rather than this, so that field must
        // already be set when Start reaches this line.
        GameManager.Instance.m_MainGameView.flushScoreTxt(GameManager.Instance.m_scoreNum + string.Empty);
    }

    void OnDestroy()
    {
        // Clears GameManager's reference so it does not keep pointing at a destroyed view.
        GameManager.Instance.m_MainGameView = null;
    }
    /// <summary>
    /// True while the first tool's six-second effect runs; set in clickREnd's callback and cleared
    /// by doREnd or Init.
    /// </summary>
    public bool m_isREnd = false;
    /// <summary>
    /// True while the second tool is armed; the next tap consumes it in ClickHit, and Init also
    /// clears it.
    /// </summary>
    public bool m_isPW = false;
    void Update()
    {
        // GetKey is true on every frame the key is held, so the pause view is re-activated each
        // frame until release.
        if (Input.GetKey(KeyCode.Escape))
        {
            m_pauseView.gameObject.SetActive(true);
        }
        if (m_isREnd)
        {
            // The fill drains from 1 to 0 over six seconds, so fill times 6 is the seconds left; a
            // fill of 0.25 shows "1.5s".
            m_wuxianTxt.text =(m_wuxianSp.fillAmount * 6).ToString("F1") + "s";
        }
    }

    public Image m_wuxianSp;
    public Text m_wuxianTxt;
    
    /// <summary>
    /// Sets the text, then pulses the label up to 1.4x over 0.2s and back to 1x over 0.2s. Killing
    /// the old sequence and all tweens on the transform, then resetting the scale to 1, makes rapid
    /// updates restart the pulse from normal size instead of compounding it.
    /// </summary>
    public void flushScoreTxt(string num)
    {
        m_CutSrc.text = num;
        
        m_scoreSequence.Kill();
        m_CutSrc.transform.DOKill();
        
        m_CutSrc.transform.localScale  = Vector3.one;
        m_scoreSequence = DOTween.Sequence();
        m_scoreSequence.Append(m_CutSrc.transform.DOScale(new Vector3(1.4f, 1.4f, 1.4f), 0.2f));
        m_scoreSequence.Append(m_CutSrc.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f));
        m_scoreSequence.SetEase(Ease.Linear);
    }

    /// <summary>
    /// Starts a round: stores the weapon index, clears both tool flags and refreshes the bleed
    /// icons.
    /// </summary>
    public void Init(int weaInd, int fruInd)
    {
        m_weasponInd = weaInd;
        m_isREnd = false;
        m_isPW = false;
        this.flushBleed();
    }

    /// <summary>
    /// Maps GameManager.m_bleed onto two icons: a value of 2 shows both as fulbleed, 1 shows
    /// nonbleed then fulbleed, and any other value shows both as nonbleed.
    /// </summary>
    public void flushBleed()
    {
        if (GameManager.Instance.m_bleed == 2)
        {
            m_bleed1.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/ui/fulbleed");
            m_bleed2.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/ui/fulbleed");
        }
        else if (GameManager.Instance.m_bleed == 1)
        {
            m_bleed1.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/ui/nonbleed");
            m_bleed2.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/ui/fulbleed");
        }
        else
        {
            m_bleed1.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/ui/nonbleed");
            m_bleed2.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/ui/nonbleed");
        }
    }

    /// <summary>
    /// Loads prefab Fruit_&lt;ind&gt;, places it at the origin of m_fruitGrpBg and keeps it as the
    /// current group, passing xzind on as its rotation index. The number of fruits comes from ind's
    /// band and is also used as the cup's display maximum: ind 15 falls in the 11-20 band, so both
    /// get 8.
    /// </summary>
    public void addFruitGp(int ind, int xzind)
    {
        GameObject gp = Instantiate(ResourcesLoad.Load<GameObject>("Prefab/FruitList/Fruit_" + ind));
        gp.transform.SetParent(m_fruitGrpBg);
        gp.SetActive(true);
        gp.transform.localPosition = new Vector3(0, 0, 0);
        gp.transform.localScale = Vector3.one;
        m_fruitGp = gp.GetComponent<FruitGroupMain>();
        m_fruitGp.m_rotateInd = xzind;
        
        if (ind <= 10)
        {
            m_fruitGp.m_fruitMax = 6;
            m_CupView.m_ShowMax = 6;
        }
        else if (ind <= 20)
        {
            m_fruitGp.m_fruitMax = 8;
            m_CupView.m_ShowMax = 8;
        }
        else if (ind <= 30)
        {
            m_fruitGp.m_fruitMax = 9;
            m_CupView.m_ShowMax = 9;
        }
        else if (ind <= 40)
        {
            m_fruitGp.m_fruitMax = 6;
            m_CupView.m_ShowMax = 6;
        }
        
    }

    public void removeFruitGp()
    {
        // Unparenting first removes the group from m_fruitGrpBg at once, because Destroy only
        // takes effect at the end of the frame.
        if (m_fruitGp != null)
        {
            m_fruitGp.transform.SetParent(null);
            Destroy(m_fruitGp.gameObject);
        }
    }

    /// <summary>
    /// Spawns a weapon only while the group still has uncut fruit and no weapon is held. The prefab
    /// path comes from AppConst.WeaponPath, indexed by the saved weapon index.
    /// </summary>
    public void addWeaspon()
    {
        if (m_fruitGp.m_fruitCutNum < m_fruitGp.m_fruitMax)
        {
            if (m_weaspon != null)
            {
                return;
            }
            var ind = GameManager.Instance.m_UserInfo.WeapsonInd;
            GameObject wp = Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weapons/" + AppConst.WeaponPath[ind]));
            
            wp.transform.SetParent(m_weasponBg);
            wp.transform.localPosition = new Vector3(0, 0, 0);
            wp.transform.localScale = Vector3.one; 
            m_weaspon = wp.GetComponent<WeaponsView>();
        }
    }

    /// <summary>
    /// Turns a cut at screen point spos into two flying halves and a splash. Any ind outside 1-7
    /// falls back to the apple prefabs.
    /// </summary>
    public void addFruitCartoon(int ind, Vector3 spos)
    {
        // spos is in screen space; it becomes a world point so the prefabs can be placed on
        // m_cartoonBg.
        var worldPos = Camera.main.ScreenToWorldPoint(spos);
        
        string url = "Prefab/Fruit_Cut/Fruit_Cut_Apple";
        if (ind == 1)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Apple";
        }else if (ind==2)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Kivi";
        }
        else if (ind == 3)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Lemon";
        }
        else if (ind == 4)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Mango";
        }
        else if (ind == 5)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Orange";
        }
        else if (ind == 6)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Pineapple";
        }
        else if (ind == 7)
        {
            url = "Prefab/Fruit_Cut/Fruit_Cut_Watermellon";
        }
        
        GameObject fru = Instantiate(ResourcesLoad.Load<GameObject>(url));
        fru.transform.SetParent(m_cartoonBg);
        fru.transform.position = worldPos;
        fru.transform.localScale =  Vector3.one;

        Sequence sequence1 = DOTween.Sequence();
        // The first half jumps 130 left and 50 down, then moves to the cup over 0.5s; only it
        // passes ind to endCartoon, so each cut gives one juice splash.
        sequence1.Append(fru.transform.DOLocalJump(new Vector3(fru.transform.localPosition.x-130, fru.transform.localPosition.y-50, fru.transform.localPosition.z), 10, 1, 0.03f).SetEase(Ease.OutSine));
        sequence1.Append(fru.transform.DOLocalMove(m_cartEndPos.localPosition, 0.5f).SetEase(Ease.InSine));
        sequence1.AppendCallback(() => { endCartoon(ind,fru); });
        sequence1.SetEase(Ease.Linear);
     
        // Runs beside the sequence, shrinking the half to 0.8 over its 0.6s flight.
        fru.transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 0.6f);
        
        GameObject fru2 = Instantiate(ResourcesLoad.Load<GameObject>(url));
        fru2.transform.SetParent(m_cartoonBg);
        fru2.transform.position = worldPos;
        // A negative x scale mirrors the second half, which jumps right; its shrink targets -0.8
        // so it stays mirrored.
        fru2.transform.localScale = new Vector3(-1, 1, 1);

        
        Sequence sequence2 = DOTween.Sequence();
        sequence2.Append(fru2.transform.DOLocalJump(new Vector3(fru2.transform.localPosition.x+130, fru2.transform.localPosition.y-50, fru2.transform.localPosition.z), 10, 1, 0.05f).SetEase(Ease.OutSine));
        sequence2.Append(fru2.transform.DOLocalMove(m_cartEndPos.localPosition, 0.5f).SetEase(Ease.InSine));
        // Passes 0, so when this half arrives endCartoon plays the cup animation and destroys it
        // without a second splash.
        sequence2.AppendCallback(() => { endCartoon(0,fru2); });
        sequence2.SetEase(Ease.Linear);
        
        fru2.transform.DOScale(new Vector3(-0.8f, 0.8f, 1f), 0.6f);
        
        string url2 = "Prefab/Cut_Splash/Cut_Splash_Apple";
        if (ind == 1)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Apple";
        }else if (ind==2)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Banana";
        }
        else if (ind == 3)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Lemon";
        }
        else if (ind == 4)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Mango";
        }
        else if (ind == 5)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Orange";
        }
        else if (ind == 6)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Pineapple";
        }
        else if (ind == 7)
        {
            url2 = "Prefab/Cut_Splash/Cut_Splash_Watermellon";
        }
        
        GameObject fru3 = Instantiate(ResourcesLoad.Load<GameObject>(url2));
        fru3.transform.SetParent(m_cartoonBg);
        // z is zeroed in world space and again in local space, so the splash sits flat on
        // m_cartoonBg's plane.
        fru3.transform.position = new Vector3(worldPos.x,worldPos.y,0);
        fru3.transform.localPosition = new Vector3(fru3.transform.localPosition.x,fru3.transform.localPosition.y,0);
        fru3.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Runs when a half reaches the cup: plays cup animation 2, then destroys the half. Only a
    /// positive ind adds a juice splash under m_cartEndPos and updates the cup's scale display.
    /// </summary>
    private void endCartoon(int ind, GameObject fru)
    {
        m_CupView.playCt(2);
        fru.transform.SetParent(null);
        Destroy(fru);
        if (ind > 0)
        {
            string url="Prefab/Juice_Splash/Juice_Splash_Apple";
            
            if (ind == 1)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Apple";
            }else if (ind==2)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Banana";
            }
            else if (ind == 3)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Lemon";
            }
            else if (ind == 4)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Mango";
            }
            else if (ind == 5)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Orange";
            }
            else if (ind == 6)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Pineapple";
            }
            else if (ind == 7)
            {
                url = "Prefab/Juice_Splash/Juice_Splash_Watermellon";
            }

            GameObject js = Instantiate(ResourcesLoad.Load<GameObject>(url));
            js.transform.SetParent(m_cartEndPos);
            js.transform.localPosition = Vector3.zero;
            m_CupView.showKedu(ind);
        }
    }

    /// <summary>
    /// With the second tool armed, the flag is consumed and four special weapons are spawned with
    /// path indices 1 to 4. Each starts SpHit at once and none is stored in m_weaspon. Otherwise
    /// the held weapon, if there is one, strikes.
    /// </summary>
    public void ClickHit()
    {
        if (m_isPW)
        {
            m_isPW = false;
            for (int i = 1; i <= 4; i++)
            {
                var ind = GameManager.Instance.m_UserInfo.WeapsonInd;
                GameObject wp = Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weapons/" + AppConst.WeaponPath[ind]));
                wp.transform.SetParent(m_weasponBg);
                wp.transform.localPosition = new Vector3(0, 0, 0);
                wp.transform.localScale = Vector3.one;
                wp.GetComponent<WeaponsView>().m_isSpWp = true;
                wp.GetComponent<WeaponsView>().m_pathInd = i;
                wp.GetComponent<WeaponsView>().SpHit();
            }
        }
        else if (m_weaspon != null)
        {
            m_weaspon.hit();    
        }
        
    }
   

    public void endGift()
    {
        // Runs 1.5s after createGift and asks GameManager for the next fruit.
        GameManager.Instance.createFruit();
    }


    /// <summary>
    /// Plays a drink animation for drink ind, and the reward is rolled 0.8s later. Random.value
    /// times 10, truncated, gives 0-9 (10 only if the value is exactly 1). That means 0-2, about
    /// three times in ten, yields 4 diamonds, and any other roll yields 5 coins.
    /// </summary>
    public void createGift(int ind)
    {
        this.Invoke("endGift",1.5f);
        AudioManager.PlayEffectAudio("ev_throw", false, false);
        string url = "Prefab/Drink_Ani";
        

        GameObject dr = Instantiate(ResourcesLoad.Load<GameObject>(url));
        dr.transform.SetParent(m_giftStarPos);
        dr.transform.localPosition = Vector3.zero;
        dr.transform.localScale = Vector3.one;
        
        Sequence openSequence = DOTween.Sequence();
        openSequence.AppendInterval(0.8f);

        openSequence.AppendCallback(() =>
        {
            AudioManager.PlayEffectAudio("ev_reward", false, false);
            int num = (int) (Random.value * 10);
            if (num<=2)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Truncation toward zero keeps each offset within -20 to 20 around the local
                    // point (130, -330).
                    int x = (int) (Random.value * 40 - 20);
                    int y = (int) (Random.value * 40 - 20);
                    showDiamondFlyEffect(new Vector3(130 + x, -330 + y, 0));    
                }
                    
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    int x = (int) (Random.value * 40 - 20);
                    int y = (int) (Random.value * 40 - 20);
                    showCoinFlyEffect(new Vector3(130 + x, -330 + y, 0));    
                }
            }
            
        });
        DrinkView dv = dr.GetComponent<DrinkView>();
        dv.m_drinkInd = ind;
    }

    
    /// <summary>
    /// Any pointer press on this view's raycast target counts as a hit.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        this.ClickHit();
    }

    /// <summary>
    /// Shows the fail effect right away, then after 0.6s hides it and opens the fail panel; the
    /// bleed icons refresh immediately.
    /// </summary>
    public void showFaileView()
    {
        m_faileEffect.SetActive(true);
        this.Invoke("showFView", 0.6f);
        flushBleed();
    }

    /// <summary>
    /// Plays the same 0.6s flash as showFaileView but opens no panel.
    /// </summary>
    public void showBleedView()
    {
        m_faileEffect.SetActive(true);
        this.Invoke("showBleedViewEnd", 0.6f);
        flushBleed();
    }

    public void showWinView()
    {
        m_WinView.gameObject.SetActive(true);
    }

    void showFView()
    {
        m_faileEffect.SetActive(false);
        m_FaileView.gameObject.SetActive(true);
        m_FaileView.gameObject.GetComponentInChildren<FaileView>().ShowView();
    }

    void showBleedViewEnd()
    {
        m_faileEffect.SetActive(false);
    }



    /// <summary>
    /// Clamps val into 0-1 before tweening the slider over 0.5s, so 1.3 becomes 1 and -0.2 becomes
    /// 0.
    /// </summary>
    public void addExp(double val)
    {
        
        if (val <= 0)
        {
            val = 0;
        }
        if (val >= 1)
        {
            val = 1;
        }
        m_ExpSlider.DOValue((float)val, 0.5f);
    }

    /// <summary>
    /// Spawns a "+num" popup at screen point pos, converted to world space, under m_cartoonBg.
    /// </summary>
    public void showScore(Vector3 pos, int num)
    {
        GameObject score = Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Ui/ScoreShow"));
        score.transform.SetParent(m_cartoonBg);
        score.transform.position = Camera.main.ScreenToWorldPoint(pos);
        score.transform.localScale = Vector3.one;
        score.GetComponent<ScoreShowView>().m_Txt.text = "+" + num;
    }

    /// <summary>
    /// pos is local to m_cartoonBg. Each piece flies for 0.8-1.0s with an InBack ease, which pulls
    /// back before moving, and one coin is credited only when it lands, so a gift's five coins add
    /// 5 over about a second.
    /// </summary>
    public void showCoinFlyEffect(Vector3 pos)
    {
        GameObject tmpGameObject =
            Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Ui/CoinEff"));
        tmpGameObject.transform.SetParent(m_cartoonBg);
        tmpGameObject.transform.localPosition = pos;
        tmpGameObject.transform.localScale = Vector3.one;
        var worldPos = Camera.main.WorldToScreenPoint(m_endCoin.position);
        // Converting to screen space and back gives m_endCoin's world position again; diamonds
        // fly to m_endDiamond the same way.
        var endPos = Camera.main.ScreenToWorldPoint(worldPos);
        float num = Random.value * 0.2f;
        Sequence openSequence = DOTween.Sequence();
        openSequence.Append(tmpGameObject.transform.DOMove(endPos, (0.8f + num)).SetEase(Ease.InBack));
        openSequence.AppendCallback(() =>
        {
            GameManager.Instance.addCoin(1);
            tmpGameObject.transform.SetParent(null);
            Destroy(tmpGameObject);
        });
    }
    /// <summary>
    /// Works like showCoinFlyEffect but credits one diamond per piece.
    /// </summary>
    public void showDiamondFlyEffect(Vector3 pos)
    {
        GameObject tmpGameObject =
            Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Ui/DiamondEff"));
        tmpGameObject.transform.SetParent(m_cartoonBg);
        tmpGameObject.transform.localPosition = pos;
        tmpGameObject.transform.localScale = Vector3.one;
        var worldPos = Camera.main.WorldToScreenPoint(m_endDiamond.position);
        var endPos = Camera.main.ScreenToWorldPoint(worldPos);
        float num = Random.value * 0.2f;
        Sequence openSequence = DOTween.Sequence();
        openSequence.Append(tmpGameObject.transform.DOMove(endPos, (0.8f + num)).SetEase(Ease.InBack));
        openSequence.AppendCallback(() =>
        {
            GameManager.Instance.addDiamond(1);
            tmpGameObject.transform.SetParent(null);
            Destroy(tmpGameObject);
        });
    }

    /// <summary>
    /// Ignored while the effect is running. Both buttons are disabled before the ad is shown. The
    /// first callback marks tool 1 used and starts the six-second effect, cancelling any pending
    /// doREnd so an earlier timer cannot end it early. The other two callbacks are empty, so in
    /// those cases the buttons stay off until the next poll.
    /// </summary>
    public void clickREnd()
    {
        if (m_isREnd)
        {
            return;
        }
		onToolClick();
        ControlsBase<AdControl>.Instance.ShowRwAd("4",()=>{
            GameManager.Instance.m_isUseTool1 = true;
            m_isREnd = true;
            this.CancelInvoke("doREnd");
            this.Invoke("doREnd", 6.0f);
            m_wuxianSp.gameObject.SetActive(true);
            m_wuxianSp.fillAmount = 1;
            m_wuxianSp.DOFillAmount(0, 6).SetEase(Ease.Linear);
            m_wuxianTxt.gameObject.SetActive(true);
        },()=>{
        },()=>{
        });
    }

    /// <summary>
    /// Ends the first tool's effect and hides its countdown.
    /// </summary>
    void doREnd()
    {
        m_isREnd = false;
        m_wuxianTxt.gameObject.SetActive(false);
        m_wuxianSp.gameObject.SetActive(false);
    }
    /// <summary>
    /// Uses the same ad pattern as clickREnd, but its first callback only marks tool 2 used and
    /// arms it; there is no timer, and the flag stays set until the next tap.
    /// </summary>
    public void clickPW()
    {
        if (m_isPW)
        {
            return;
        }
		onToolClick();
        ControlsBase<AdControl>.Instance.ShowRwAd("4",()=>{
            GameManager.Instance.m_isUseTool2 = true;
            m_isPW = true;
        },()=>{
        },()=>{
        });
    }

    /// <summary>
    /// Disarms the second tool without spawning anything.
    /// </summary>
    void doPWEnd()
    {
        m_isPW = false;
    }
}
