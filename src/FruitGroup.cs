/*
 * Spawns the fruit prefab for m_fruitInd at its own local origin, scales it and links the fruit
 * back to this group so cuts pass up to FruitGroupMain.
 */
using UnityEngine;

public class FruitGroup : MonoBehaviour
{
    // Start is called before the first frame update
    public int m_fruitInd = 1;

    public static float[] FruitScale = {1f,1f,1f,1f,1f,1f,1f};
    public FruitGroupMain m_FruitGroupMain;
    void Start()
    {
         GameObject main = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/FruitData/f"+m_fruitInd));
         main.transform.SetParent(this.transform);
         main.transform.localPosition = new Vector3(0, 0, 0);
         // FruitScale has seven entries, so m_fruitInd must be 1 to 7 or the index throws.
         main.transform.localScale = new Vector3(FruitScale[m_fruitInd-1], FruitScale[m_fruitInd-1], 1);

         main.GetComponent<FruitDataView>().m_FruitGroup = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     public void cutFruit(){
         m_FruitGroupMain.cutFruit();
     }

}
