/*
 * Counts the fruits cut in one rotating group. At start, m_rotateInd values 1 to 5 each add a
 * matching rotation component, and any other value adds none.
 */
using UnityEngine;
using Util;

public class FruitGroupMain : MonoBehaviour
{
    // Start is called before the first frame update

    public int m_rotateInd = 1;
    public int m_fruitCutNum = 0;
    public int m_fruitMax = 7;


    void Start()
    {
        if(m_rotateInd==1){
             this.gameObject.AddComponent(typeof(Ani_Rotate_fg1));
        }else if(m_rotateInd==2){
            this.gameObject.AddComponent(typeof(Ani_Rotate_fg2));
        }else if(m_rotateInd==3){
            this.gameObject.AddComponent(typeof(Ani_Rotate_fg3));
        }else if(m_rotateInd==4){
            this.gameObject.AddComponent(typeof(Ani_Rotate_fg4));
        }else if(m_rotateInd==5){
            this.gameObject.AddComponent(typeof(Ani_Rotate_fg5));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void cutFruit(){
         m_fruitCutNum++;
         // With m_fruitMax at 7, cuts 1 to 6 each call addWeaspon and the seventh calls
         // cutAllFruit; any cut past the maximum also takes this branch.
         if(m_fruitCutNum>=m_fruitMax){
             Singleton<GameManager>.Instance.cutAllFruit();
         }else{
             Singleton<GameManager>.Instance.m_MainGameView.addWeaspon();
         }
    }
}
