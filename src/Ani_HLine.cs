/*
 * Bobs the object vertically in local space forever: down to local Y -20, up to 40, back to 0,
 * then a pause, all with the same ease.
 */
using UnityEngine;
using DG.Tweening;

public class Ani_HLine : MonoBehaviour 
{
    public float m_pause = 0;
    public float m_duration = 1;
    public Ease m_Ease = Ease.Linear;

	// Use this for initialization
	void Start () 
	{
    
        Vector3 target = new Vector3(0, 0, 360);

        Sequence s = DOTween.Sequence();
        // The middle leg covers twice the distance in twice the time; with m_duration 1 one cycle
        // lasts 4 seconds plus m_pause.
        s.Append(transform.DOLocalMoveY(-20, m_duration).SetEase(m_Ease));
        s.Append(transform.DOLocalMoveY(40, m_duration * 2).SetEase(m_Ease));
        s.Append(transform.DOLocalMoveY(0, m_duration).SetEase(m_Ease));
        s.AppendInterval(m_pause);
        s.SetLoops(-1);
        s.SetEase(m_Ease);

    }

	// Update is called once per frame
	void Update () 
	{
		
	}
}
