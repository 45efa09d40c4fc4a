using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cup under the wheel. Each cut fruit's juice adds one mark, up to m_ShowMax, the wheel's
/// fruit count.
/// </summary>
public class CupView : MonoBehaviour
{
    public int m_ShowMax = 6;
    public int m_keduNum = 0;
    public Image m_Juice;

    /// <summary>
    /// The cup bounces num times as fruit lands in it.
    /// </summary>
    public void playCt(int num)
    {
        Sequence s = DOTween.Sequence();
        for (int i = 0; i < num; i++)
        {
            s.Append(transform.DOScale(new Vector3(1.05f, 0.95f, 1f), 0.05f));
            s.Append(transform.DOScale(Vector3.one, 0.05f));
        }
    }

    public void showKedu(int ind)
    {
        if (m_keduNum < m_ShowMax)
        {
            m_keduNum++;
        }
        m_Juice.DOFillAmount((float)m_keduNum / m_ShowMax, 0.3f);
    }
}
