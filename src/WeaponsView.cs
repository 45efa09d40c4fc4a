using DG.Tweening;
using UnityEngine;
using Util;

/// <summary>
/// A weapon. hit throws it up to the wheel; SpHit flies a volley weapon on path m_pathInd. The
/// first fruit it meets is cut (FruitDataView) and stops it; a throw that ends without one is a
/// miss.
/// </summary>
public class WeaponsView : MonoBehaviour
{
    public bool m_isSpWp = false;   // a volley weapon: its miss costs nothing
    public int m_pathInd = 1;       // the volley path, 1 to 4
    public float m_distance = 550;  // from the weapon's place up to the wheel's near edge
    public float m_flyTime = 0.15f;

    private bool m_isFly = false;
    private bool m_isCut = false;
    private Sequence m_flySequence;

    public void hit()
    {
        if (m_isFly)
        {
            return;
        }
        // The thrown weapon leaves the hand; a cut or a miss brings the next one.
        Singleton<GameManager>.Instance.m_MainGameView.m_weaspon = null;
        fly(new Vector3(0, m_distance, 0));
    }

    public void SpHit()
    {
        // The four paths fan out across the near half of the wheel.
        fly(new Vector3((m_pathInd - 2.5f) * 80, m_distance + 100, 0));
    }

    private void fly(Vector3 end)
    {
        m_isFly = true;
        m_flySequence = DOTween.Sequence();
        m_flySequence.Append(transform.DOLocalMove(end, m_flyTime).SetEase(Ease.Linear));
        // A short rest at the end lets a fruit there meet the weapon before the throw counts as
        // a miss.
        m_flySequence.AppendInterval(0.05f);
        m_flySequence.AppendCallback(missEnd);
    }

    void OnTriggerEnter(Collider other)
    {
        if (!m_isFly || m_isCut || other.GetComponent<FruitDataView>() == null)
        {
            return;
        }
        m_isCut = true;
        m_flySequence.Kill();
        transform.SetParent(null);
        Destroy(gameObject);
    }

    /// <summary>
    /// A miss costs a life, except in the unlimited window; with none left the level fails.
    /// </summary>
    private void missEnd()
    {
        transform.SetParent(null);
        Destroy(gameObject);
        if (m_isSpWp)
        {
            return;
        }
        GameManager gm = Singleton<GameManager>.Instance;
        MainGameView view = gm.m_MainGameView;
        if (!view.m_isREnd)
        {
            gm.m_bleed--;
            if (gm.m_bleed <= 0)
            {
                view.showFaileView();
                return;
            }
            view.showBleedView();
        }
        view.addWeaspon();
    }
}
