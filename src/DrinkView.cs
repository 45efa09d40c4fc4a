using UnityEngine;
using Spine.Unity;

/// <summary>
/// Dresses the drink skeleton with the sprite picked by its index.
/// </summary>
public class DrinkView : MonoBehaviour
{
    // Start is called before the first frame update
    public SkeletonAnimation m_SkeletonAnimation;
    public int m_drinkInd = 1;

    void Start()
    {
        // Index 1 loads sprite "10001"; a missing sprite makes main null and the next line throws.
        var main = Resources.Load<Sprite>("Texture/object_drink/"+(10000+m_drinkInd));
		SkeletonAnimationDressup.CreateRegionAttachmentByTexture(m_SkeletonAnimation.skeleton.FindSlot("10001"), main.texture);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
