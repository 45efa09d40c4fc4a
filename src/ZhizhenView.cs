/*
 * On any trigger entry, tilts this object to -10 degrees on z and back to 0 at 0.1 s each, a 0.2 s
 * wobble.
 */
using DG.Tweening;
using UnityEngine;

public class ZhizhenView : MonoBehaviour
{

	void Start()
    {
		
	}

	void Update()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        Sequence zhiA = DOTween.Sequence();
        zhiA.Append(transform.DORotate(new Vector3(0, 0, -10), 0.1f, RotateMode.Fast));
        zhiA.Append(transform.DORotate(new Vector3(0, 0, 0), 0.1f, RotateMode.Fast));
        
    }
}
