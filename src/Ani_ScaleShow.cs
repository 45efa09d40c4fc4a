/*
 * Makes the object pop in: its x and y scale snap to m_scale at Start and, after an optional
 * delay, grow to 1 over m_duration, once.
 */
using UnityEngine;
using DG.Tweening;
public class Ani_ScaleShow : MonoBehaviour {

    public float m_delay = 0;
    public float m_pause = 0;
    public float m_duration = 0.08f;
    public Ease m_Ease = Ease.Linear;
    public Ease m_SqEase = Ease.Linear;
    public float m_scale = 0.01f;
    public int m_loopNum = -1;
    // Use this for initialization
    void Start()
    {
        Vector3 target = new Vector3(m_scale, m_scale, 1);
        Vector3 target1 = new Vector3(1, 1, 1);
        // Shrinking before the sequence starts keeps the object small during the delay; with the
        // default values it grows from 0.01 to 1 in 0.08 seconds.
        transform.localScale = target;

        Sequence s = DOTween.Sequence();

        if (m_delay > 0)
        {
            s.AppendInterval(m_delay);
        }

        s.Append(transform.DOScale(target1, m_duration).SetEase(m_Ease));
        
    }
    // Update is called once per frame
    void Update()
    {

    }
}
