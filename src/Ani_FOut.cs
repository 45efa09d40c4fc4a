/*
 * Each time the object is enabled, its Image is set fully opaque and then faded to transparent
 * over half a second, so every re-enable replays the fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Ani_FOut : MonoBehaviour {
    
    void Start () {

    }
	
	void Update () {
		
	}
    private void OnDisable()
    {
        
    }
    private void OnEnable()
    {
        gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r, gameObject.GetComponent<Image>().color.g, gameObject.GetComponent<Image>().color.b, 1);
        gameObject.GetComponent<Image>().DOFade(0, 0.5f);

    }
}
