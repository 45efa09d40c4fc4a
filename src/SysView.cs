/*
 * Runs the settings panel and its sound toggle. Start reads UserInfo.SoundState and shows "On" or
 * "Off" with the knob at x 35 or -35. ClickSound flips the state, sets AudioManager.m_isStop and
 * writes the new value back to UserInfo, and ClickBack hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SysView : MonoBehaviour
{
    public Transform m_sysView;
    /// <summary>
    /// The default true is always replaced by the saved state in Start.
    /// </summary>
    public bool m_isSound=true;
    public Transform m_SoundLogo;
    public Text m_SoundTxt;
    // Use this for initialization
    void Start()
    {

        m_isSound = Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState;
        if (m_isSound)
        {
            m_SoundTxt.alignment = TextAnchor.MiddleLeft;
            m_SoundTxt.text = "On";
            // The 0.03 s move makes the knob snap to its saved side on opening, while clicks slide
            // it over 0.3 s.
            m_SoundLogo.DOLocalMoveX(35, 0.03f);
        }
        else
        {
            m_SoundTxt.alignment = TextAnchor.MiddleRight;
            m_SoundTxt.text = "Off";
            m_SoundLogo.DOLocalMoveX(-35, 0.03f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ClickBack()
    {
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_sysView.gameObject.SetActive(false);
    }
    public void ClickSound()
    {
        if (m_isSound)
        {
            m_isSound = false;
            m_SoundTxt.alignment = TextAnchor.MiddleRight;
            m_SoundTxt.text = "Off";
            m_SoundLogo.DOLocalMoveX(-35, 0.3f);
            // m_isStop holds the inverse of SoundState: true while sound is off.
            AudioManager.m_isStop = true;
            Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState = false;
        }
        else
        {
            AudioManager.m_isStop = false;
            m_isSound = true;
            m_SoundTxt.alignment = TextAnchor.MiddleLeft;
            m_SoundTxt.text = "On";
            m_SoundLogo.DOLocalMoveX(35, 0.3f);
            Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState = true;
        }
    }
}
