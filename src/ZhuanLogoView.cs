using DG.Tweening;
using UnityEngine;

public class ZhuanLogoView : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Trigger entries are received and ignored; nothing reacts to them.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        
    }
}
