/*
 * Rotates the object about its local Z forward, forward again, then back, with brief holds,
 * looping forever at a pace set by the GameManager speed.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_Rotate_fg5 : MonoBehaviour
{
    public float m_duration = 1f;
    public Ease m_Ease = Ease.InOutSine;
    public int m_desiner = 1;
    public float m_speed = 1;

    // Use this for initialization
    void Start()
    {
        m_speed = Util.Singleton<GameManager>.Instance.m_speed;
        m_duration = m_duration * m_speed;
        // The net change per loop is +100 degrees times m_desiner, so the object ends each cycle
        // further along than where it started.
        Vector3 target = new Vector3(0, 0, 100 * m_desiner);
        Vector3 target1 = new Vector3(0, 0, 100 * m_desiner);
        Vector3 target2 = new Vector3(0, 0, -100 * m_desiner);
        
        Sequence s = DOTween.Sequence();
        s.Append(transform.DORotate(target, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        s.Append(transform.DORotate(target1, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        s.Append(transform.DORotate(target2, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        
        // With speed 1 a loop takes 3.3 seconds: three 1-second steps and three 0.1-second holds.
        s.SetLoops(-1);
        s.SetEase(Ease.Linear);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
