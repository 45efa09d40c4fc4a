/*
 * Spins the object about Z in an endless loop, starting either at once or after m_delay seconds.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_Rotate : MonoBehaviour 
{
    public float m_pause;
    public float m_delay;
    public float m_duration = 1;
    public Ease m_Ease = Ease.Linear;
    public  int m_desiner = 1;

    // Use this for initialization
    void Start () 
	{

        if (m_delay> 0)
        {
            // Invoke finds the method by its name string, so renaming doEf stops the delayed start
            // without a compile error.
            Invoke("doEf", m_delay);
        }
        else
        {
            doEf();
        }

    }
    void doEf()
    {
        Vector3 target = new Vector3(0, 0, 360 * m_desiner);

        Sequence s = DOTween.Sequence();
        // FastBeyond360 lets the tween turn the full angle instead of the shortest path; m_desiner
        // 2 gives 720 degrees per cycle.
        s.Append(transform.DORotate(target, m_duration, RotateMode.FastBeyond360).SetEase(m_Ease));
        s.AppendInterval(m_pause);
        s.SetLoops(-1);
        s.SetEase(m_Ease);
        
    }
    // Update is called once per frame
    void Update () 
	{
		
	}
}
