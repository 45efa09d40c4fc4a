using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// Named events: views attach a handler under a name, and a dispatch calls every handler
    /// attached under it with the event's data.
    /// </summary>
    public class EventsMgr : Util.Singleton<EventsMgr>
    {
        public delegate void EventHandler(object data);

        private Dictionary<string, List<EventHandler>> m_Events = new Dictionary<string, List<EventHandler>>();

        public void AttachEvent(string name, EventHandler handler)
        {
            List<EventHandler> list;
            if (!m_Events.TryGetValue(name, out list))
            {
                list = new List<EventHandler>();
                m_Events[name] = list;
            }
            list.Add(handler);
        }

        public void DetachEvent(string name, EventHandler handler)
        {
            List<EventHandler> list;
            if (m_Events.TryGetValue(name, out list))
            {
                list.Remove(handler);
            }
        }

        public void DispatchEvent(string name, object data)
        {
            List<EventHandler> list;
            if (m_Events.TryGetValue(name, out list))
            {
                // A copy, so a handler may attach or detach while the event runs.
                foreach (EventHandler handler in list.ToArray())
                {
                    handler(data);
                }
            }
        }
    }
}
