using Spine;
using UnityEngine;

/// <summary>
/// Dresses Spine skeletons at run time.
/// </summary>
public class SkeletonAnimationDressup
{
    /// <summary>
    /// Puts the texture on the slot as its attachment.
    /// </summary>
    public static void CreateRegionAttachmentByTexture(Slot slot, Texture2D texture)
    {
        RegionAttachment attachment = new RegionAttachment(texture.name);
        attachment.RendererObject = texture;
        slot.Attachment = attachment;
    }
}
