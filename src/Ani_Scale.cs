/*
 * Pulses the object's x and y scale up to m_scale and back, with an optional delay and pause, for
 * m_loopNum loops, where -1 repeats forever.
 */
using UnityEngine;
using DG.Tweening;
public class Ani_Scale : MonoBehaviour
{
    public float m_delay = 0;
    public float m_pause = 0;
    public float m_duration = 1;
    public Ease m_Ease = Ease.Linear;
    public Ease m_SqEase = Ease.Linear;
    public float m_scale = 1.3f;
    public int m_loopNum = -1;
    // Use this for initialization
    void Start()
    {
        Vector3 target = new Vector3(m_scale, m_scale,1);
        Vector3 target1 = new Vector3(1, 1,1);
        Sequence s = DOTween.Sequence();

        // The delay sits inside the sequence, so it replays at the start of every loop, not only
        // once.
        if (m_delay > 0)
        {
            s.AppendInterval(m_delay);
        }
        
        s.Append(transform.DOScale(target, m_duration).SetEase(m_Ease));
        // The return leg targets unit scale, not whatever scale the object had before.
        s.Append(transform.DOScale(target1, m_duration).SetEase(m_Ease));
        s.AppendInterval(m_pause);
        s.SetLoops(m_loopNum);
        s.SetEase(m_SqEase);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
