/*
 * Runs a prize wheel screen. On start it clears the user's GiftNum and plays four staggered
 * DOTween sequences that lift the gift backgrounds, fly them to their end markers and shrink them,
 * showing the matching m_jl object as each one arrives. ClickZhuan picks a random final angle,
 * stores the prize in m_gift and spins the wheel to that angle. When the spin ends, EndZhuan shows
 * an interstitial ad, awards coins or diamonds according to m_gift and shows the collect button,
 * whose ClickGetGift loads MainMenu.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class DialView : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject m_zhuanpan;
    public GameObject m_giftBg1;
    public GameObject m_giftBg2;
    public GameObject m_giftBg3;
    public GameObject m_giftBg4;
    public GameObject m_jl1;
    public GameObject m_jl2;
    public GameObject m_jl3;
    public GameObject m_jl4;
    /// <summary>
    /// Only the local positions of these markers are used, as the targets of each gift background's
    /// second move.
    /// </summary>
    public Transform m_end1;
    public Transform m_end2;
    public Transform m_end3;
    public Transform m_end4;
    public Image m_giftObj1;
    public Image m_giftObj2;
    public Image m_giftObj3;
    public Image m_giftObj4;
    public Button m_zhuanBtn;
    public Button m_getGiftBtn;

    /// <summary>
    /// Prize code written by ClickZhuan and read by EndZhuan once the spin finishes: 1 gives 20
    /// coins, 2 gives 10 diamonds and 3 gives 40 coins.
    /// </summary>
    public int m_gift = 1;

    void Start()
    {
        Singleton<GameManager>.Instance.m_UserInfo.GiftNum = 0;
        m_giftBg1.gameObject.SetActive(true);
        m_giftBg2.gameObject.SetActive(true);
        m_giftBg3.gameObject.SetActive(true);
        m_giftBg4.gameObject.SetActive(true);
        var seq1 = DOTween.Sequence();
        seq1.Append(m_giftBg1.transform.DOLocalMoveY(400, 0.5f));
        seq1.AppendInterval(0.3f);
        seq1.Append(m_giftBg1.transform.DOLocalMove(m_end1.localPosition, 0.5f));
        seq1.AppendCallback(()=>{
            moveEnd1();
        });
        // The shrink is placed at 1.3s, the moment the second move ends, so it starts as the
        // arrival callback fires and runs for 1.0s. The other three sequences shift all of this
        // later by 0.1s each through their opening interval.
        seq1.Insert(1.3f,m_giftBg1.transform.DOScale(0,1.0f));
        
        var seq1_1 = DOTween.Sequence();
        seq1_1.AppendInterval(0.1f);
        
        seq1_1.Append(m_giftBg2.transform.DOLocalMoveY(400, 0.5f));
        seq1_1.AppendInterval(0.3f);
        seq1_1.Append(m_giftBg2.transform.DOLocalMove(m_end2.localPosition, 0.5f));
        seq1_1.AppendCallback(()=>{
            moveEnd2();
        });
        seq1_1.Insert(1.4f,m_giftBg2.transform.DOScale(0,1.0f));
        
        var seq1_2 = DOTween.Sequence();
        seq1_2.AppendInterval(0.2f);
        
        seq1_2.Append(m_giftBg3.transform.DOLocalMoveY(400, 0.5f));
        seq1_2.AppendInterval(0.3f);
        seq1_2.Append(m_giftBg3.transform.DOLocalMove(m_end3.localPosition, 0.5f));
        seq1_2.AppendCallback(()=>{
            moveEnd3();
        });
        seq1_2.Insert(1.5f,m_giftBg3.transform.DOScale(0,1.0f));
        
        var seq1_3 = DOTween.Sequence();
        seq1_3.AppendInterval(0.3f);
        
        seq1_3.Append(m_giftBg4.transform.DOLocalMoveY(400, 0.5f));
        seq1_3.AppendInterval(0.3f);
        seq1_3.Append(m_giftBg4.transform.DOLocalMove(m_end4.localPosition, 0.5f));
        seq1_3.AppendCallback(()=>{
            moveEnd4();
        });
        seq1_3.Insert(1.6f,m_giftBg4.transform.DOScale(0,1.0f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void moveEnd1(){
        m_jl1.SetActive(true);
    }
    private void moveEnd2(){
        m_jl2.SetActive(true);
    }
    private void moveEnd3(){
        m_jl3.SetActive(true);
    }
    private void moveEnd4(){
        m_jl4.SetActive(true);
    }
    public void ClickZhuan(){
        m_zhuanBtn.gameObject.SetActive(false);
        // Random.value lies in 0 to 1 inclusive, so value runs from 3105 to 3375; 3105 is eight
        // full turns plus 225 degrees, and the 270-degree span splits into three 90-degree bands.
        // For example, 0.5 gives 3240, which falls in the second band, so m_gift is 2.
        int value =(int)(Random.value*270+3105);
        Vector3 toPos = new Vector3(0,0,value);
        if(value>=3105 && value<3195){
            m_gift = 1;
        }else if(value>=3195 && value<3285){
            m_gift = 2;
        }else if(value>=3285 && value<3375){
            m_gift = 3;
        }else{
            // Reached only when Random.value is exactly 1, which makes value 3375.
            m_gift = 1;
        }
         var seq2= DOTween.Sequence();        
        // FastBeyond360 makes the wheel travel through all the extra turns to the absolute angle
        // over 5 seconds, instead of taking the shortest way.
        seq2.Append(m_zhuanpan.transform.DORotate(toPos,5,RotateMode.FastBeyond360).SetEase(Ease.OutCubic));
        seq2.AppendCallback(() => {
            EndZhuan();
        });
    }
    public void EndZhuan(){
        ControlsBase<AdControl>.Instance.ShowIntAd("3", delegate (){}, delegate (){});
        m_getGiftBtn.gameObject.SetActive(true);
        if(m_gift == 1){
                Singleton<GameManager>.Instance.addCoin(20);
        }else if(m_gift == 2){
            Singleton<GameManager>.Instance.addDiamond(10);
        }else if(m_gift == 3){
            Singleton<GameManager>.Instance.addCoin(40);
        }
    }
    public void ClickGetGift(){
        Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
    }

}
