/*
 * Floats a score label. From 0.2 s the label rises 50 local units and fades to transparent, both
 * over one second, so at 1.2 s showEnd detaches and destroys it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ScoreShowView : MonoBehaviour
{
    public Text m_Txt;
    // Use this for initialization
    void Start()
    {
        Sequence riseSequence = DOTween.Sequence();
        riseSequence.Insert(0.2f,transform.DOLocalMoveY(transform.localPosition.y + 50, 1.0f));
        riseSequence.Insert(0.2f,m_Txt.DOFade(0, 1.0f));
        riseSequence.AppendCallback(showEnd);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void showEnd()
    {
        transform.SetParent(null);
        Destroy(gameObject);
    }
}
