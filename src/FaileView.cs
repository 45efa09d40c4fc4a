/*
 * Fills the game-over panel. ShowView may show an interstitial ad, writes the current score, best
 * score and level, then offers either Save and Skip with a five-second countdown bar or, when
 * GameManager.m_isSave is set, only Restart. The countdown, ClickSkip and showSaveEfEnd all end in
 * the same Restart-only layout. ClickSaveGame requests a rewarded ad before calling
 * GameManager.saveGame.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class FaileView : MonoBehaviour
{
    public Text m_corsNum;
    public Text m_corsMaxNum;
    public Text m_Lv;

    public Transform m_lookDiamondBtn;
    public Transform m_SaveBtn;
    public Transform m_SkipBtn;
    public Transform m_restartBtn;
    public Image m_saveEf;

    void Start()
    {   
    }
    void OnDestroy(){
    }
    public void ShowView(){
        // The cast truncates, so num runs from 0 to 10, and values 0 to 6 show the ad, which is
        // about seven calls in ten.
        var num = (int)(UnityEngine.Random.value *10.0);
        if(num <= 6){
            ControlsBase<AdControl>.Instance.ShowIntAd("4", delegate (){}, delegate (){});
        }
        m_lookDiamondBtn.gameObject.SetActive(false);
        m_corsNum.text = Singleton<GameManager>.Instance.m_scoreNum+"";
        m_corsMaxNum.text = "Max Score： "+ Singleton<GameManager>.Instance.m_UserInfo.BestScore;
        m_Lv.text ="Lv "+ Singleton<GameManager>.Instance.m_UserInfo.Lv;
        if(!Singleton<GameManager>.Instance.m_isSave){
            m_SaveBtn.gameObject.SetActive(true);
            m_SkipBtn.gameObject.SetActive(true);
            m_lookDiamondBtn.gameObject.SetActive(false);
            m_restartBtn.gameObject.SetActive(false);
            // The Invoke and the fill tween both last 5 seconds, so the bar empties as the buttons
            // switch. ClickSkip does not cancel the Invoke, which later sets the same layout
            // again.
            Invoke("showSaveEfEnd",5);
            m_saveEf.fillAmount = 1;
            m_saveEf.DOFillAmount(0,5);
        }else{
            m_SaveBtn.gameObject.SetActive(false);
            m_SkipBtn.gameObject.SetActive(false);
            m_lookDiamondBtn.gameObject.SetActive(false);
            m_restartBtn.gameObject.SetActive(true);
        }

    }
    void showSaveEfEnd(){
            m_SaveBtn.gameObject.SetActive(false);
            m_SkipBtn.gameObject.SetActive(false);
            m_lookDiamondBtn.gameObject.SetActive(false);
            m_restartBtn.gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void ClickHome(){
        Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
    }
    public void ClickRestart(){
        Singleton<GameManager>.Instance.reStartGame();
    }
    public void ClickSaveGame(){
        // Only the first callback does anything, calling saveGame; the other two are empty.
        ControlsBase<AdControl>.Instance.ShowRwAd("6", delegate (){
             Singleton<GameManager>.Instance.saveGame();	
        }, delegate (){

        }, delegate (){

        });
     }
    public void ClickSkip(){
        m_SaveBtn.gameObject.SetActive(false);
        m_SkipBtn.gameObject.SetActive(false);
        m_lookDiamondBtn.gameObject.SetActive(false);
        m_restartBtn.gameObject.SetActive(true);
    }

    public void ClickShare(){
	}	
    public void ClickAdGift(){
    }
    public void ClickTop(){
    }

}
