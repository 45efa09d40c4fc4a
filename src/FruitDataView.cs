/*
 * Handles a single fruit being hit. The first trigger contact reports the fruit's kind and screen
 * position to GameManager.cutFruit, plays the sound for kinds 1 to 7, destroys the fruit and tells
 * its FruitGroup.
 */
using UnityEngine;
using Util;

public class FruitDataView : MonoBehaviour
{
    // Start is called before the first frame update
    private  FruitDataMudels m_Datas;
    public int m_ind = 1;
    public FruitGroup m_FruitGroup;

    private bool m_isCut;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter (Collider other) {
        // m_isCut lets only the first contact count, so later trigger events before destruction do
        // nothing.
        if(m_isCut)
            return;
        m_isCut = true;
         Vector3 start = Camera.main.WorldToScreenPoint(this.transform.position);
         Singleton<GameManager>.Instance.cutFruit(m_ind,start);

        if (m_ind == 1){
            AudioManager.PlayEffectAudio("ev_hit_apple");
        }else if (m_ind == 2){
            AudioManager.PlayEffectAudio("ev_hit_kiwi");
        }else if (m_ind == 3){
            AudioManager.PlayEffectAudio("ev_hit_lemon");
        }else if (m_ind == 4){
            AudioManager.PlayEffectAudio("ev_hit_orange");
        }else if (m_ind == 5){
            AudioManager.PlayEffectAudio("ev_hit_pineapple");
        }else if (m_ind == 6){
            AudioManager.PlayEffectAudio("ev_hit_slo_mo");
        }
        else if (m_ind == 7){
            AudioManager.PlayEffectAudio("ev_hit_watermelon");
        }

        
        this.transform.SetParent(null);
         // Unity destroys the object at the end of the frame, so the group call below still runs.
         Destroy(this.transform.gameObject);
        m_FruitGroup.cutFruit();
    }

}
