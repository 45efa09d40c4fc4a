/*
 * Loops forever through one or more reverse full turns about Z, an optional forward turn, then a
 * pause.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_Rotate_sq : MonoBehaviour 
{
    public float m_pause;
    public float m_duration1 = 1;
    public int m_loopnum1;
    public float m_duration2;
    public Ease m_Ease = Ease.Linear;
    public int m_desiner = 1;

    // Use this for initialization
    void Start () 
	{
        
        Vector3 target = new Vector3(0, 0, 360 * m_desiner);

        Sequence s = DOTween.Sequence();
        // The <= bound runs m_loopnum1 + 1 times, so 0 still adds one reverse turn and 2 adds
        // three.
        for (int i = 0; i <= m_loopnum1; i++)
        {
            s.Append(transform.DORotate(-target, m_duration1, RotateMode.FastBeyond360).SetEase(m_Ease));
        }
        // The forward turn is left out when m_duration2 is zero, its default value.
        if (m_duration2>0)
        {
            s.Append(transform.DORotate(target, m_duration2, RotateMode.FastBeyond360).SetEase(m_Ease));
        }
        s.AppendInterval(m_pause);
        s.SetLoops(-1);
        s.SetEase(m_Ease);
    }
    
    // Update is called once per frame
    void Update () 
	{
		
	}
}
