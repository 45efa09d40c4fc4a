/*
 * Turns the object about its local Z in five equal steps with a short hold after each, looping
 * forever at a pace set by the GameManager speed.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_Rotate_fg4 : MonoBehaviour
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
        // Five steps of 144 degrees add up to 720, two full turns, so the orientation matches the
        // start at the end of each loop.
        Vector3 target = new Vector3(0, 0, 144 * m_desiner);
        Vector3 target1 = new Vector3(0, 0, 144 * m_desiner);
        Vector3 target2 = new Vector3(0, 0, 144 * m_desiner);
        Vector3 target3 = new Vector3(0, 0, 144 * m_desiner);
        Vector3 target4 = new Vector3(0, 0, 144 * m_desiner);

        Sequence s = DOTween.Sequence();
        // Each step adds to the current rotation over the scaled duration and is followed by 0.1
        // seconds of stillness; with speed 1 a loop lasts 5.5 seconds.
        s.Append(transform.DORotate(target, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        s.Append(transform.DORotate(target1, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        s.Append(transform.DORotate(target2, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);

        s.Append(transform.DORotate(target3, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        s.Append(transform.DORotate(target4, m_duration, RotateMode.LocalAxisAdd).SetEase(m_Ease));
        s.AppendInterval(0.1f);
        s.SetLoops(-1);
        // A Linear sequence ease leaves the step timing unchanged, so only each step's own m_Ease
        // shapes the motion.
        s.SetEase(Ease.Linear);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
