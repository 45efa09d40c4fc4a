/*
 * Spins the object endlessly about Z, with the time per turn scaled by the GameManager speed,
 * which is read once at Start.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_Rotate_fg1 : MonoBehaviour
{
    public float m_pause = 0;
    public float m_duration = 2;
    public Ease m_Ease = Ease.Linear;
    public int m_desiner = 1;
    public float m_speed = 1;

    // Use this for initialization
    void Start()
    {
        m_speed = Util.Singleton<GameManager>.Instance.m_speed;
        // The inspector value of m_speed is overwritten; a larger speed means a longer turn, e.g.
        // 2 seconds times 1.5 gives 3 seconds.
        m_duration = m_duration * m_speed;
        Vector3 target = new Vector3(0, 0, 360 * m_desiner);

        Sequence s = DOTween.Sequence();
        s.Append(transform.DORotate(target, m_duration, RotateMode.FastBeyond360).SetEase(m_Ease));
        s.AppendInterval(m_pause);
        s.SetLoops(-1);
        s.SetEase(m_Ease);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
