/*
 * Swings the object 480 degrees one way and 480 degrees back about its local Z, forever, with both
 * legs timed by the GameManager speed.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_Rotate_fg3 : MonoBehaviour 
{
    public float m_pause = 0;
    public float m_duration = 2.5f;
    public Ease m_Ease = Ease.InOutSine;
    public int m_desiner = 1;
    public float m_speed = 1;

    // Use this for initialization
    void Start()
    {
        m_speed = Util.Singleton<GameManager>.Instance.m_speed;
        m_duration = m_duration * m_speed;

        Vector3 target = new Vector3(0, 0, 480 * m_desiner);
        Vector3 target1 = new Vector3(0, 0, -480 * m_desiner);

        Sequence s = DOTween.Sequence();
        // LocalAxisAdd rotates by the amount rather than to it, so the two opposite legs cancel
        // and each cycle ends where it began.
        s.Append(transform.DORotate(target, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.3f);
        s.Append(transform.DORotate(target1, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        // One cycle lasts twice the scaled duration plus 0.3 seconds plus m_pause.
        s.AppendInterval(m_pause);
        s.SetLoops(-1);
        s.SetEase(m_Ease);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
