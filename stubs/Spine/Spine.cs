// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton's named slots and the attachment
// each one shows. Nothing is drawn.
using System.Collections.Generic;

namespace Spine
{
    public class Attachment
    {
        public string Name;

        public Attachment(string name)
        {
            Name = name;
        }
    }

    public class RegionAttachment : Attachment
    {
        /// <summary>What the region is drawn from (a texture here).</summary>
        public object RendererObject;

        public RegionAttachment(string name) : base(name)
        {
        }
    }

    public class Slot
    {
        public string Name;
        public Attachment Attachment;
    }

    public class Skeleton
    {
        private readonly List<Slot> m_slots = new List<Slot>();

        public Skeleton(params string[] slotNames)
        {
            foreach (string name in slotNames)
            {
                m_slots.Add(new Slot { Name = name });
            }
        }

        public Slot FindSlot(string slotName)
        {
            return m_slots.Find(s => s.Name == slotName);
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
    }
}
