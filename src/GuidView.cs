using UnityEngine;
using Util;

public class GuidView : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform[] m_guidBg;
    public int m_guidInd = 0;
    public int m_guidMax = 3;

    void Start()
    {
    }
    /// <summary>
    /// Restarts from the first hint; m_guidBg needs at least m_guidMax entries.
    /// </summary>
    public void showView(){
        this.gameObject.SetActive(true);
        m_guidInd = 0;
        m_guidBg[m_guidInd].gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void clickDone(){
        nextGuid();
    }

    private void nextGuid(){
        m_guidInd++;
        // Past the last hint, the guide hides it, closes, marks itself done and hands off to OnPause.
        if(m_guidInd>=m_guidMax){
            m_guidBg[m_guidInd-1].gameObject.SetActive(false);
            this.gameObject.SetActive(false);
            Singleton<GameManager>.Instance.m_UserInfo.GuidStap = 1;
            Singleton<GameManager>.Instance.OnPause();
        }else{
            // Hides the previous hint before showing the next, so only one is visible.
            m_guidBg[m_guidInd-1].gameObject.SetActive(false);
            m_guidBg[m_guidInd].gameObject.SetActive(true);
        }
    }
}
