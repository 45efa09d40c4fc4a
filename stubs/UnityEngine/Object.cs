// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// only what the game's scripts call, plus the lifecycle that Unity's player runs on them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model in memory. Destroyed objects compare equal to null, and
    /// Destroy is put off until the end of Host.Step. Instantiate copies a hierarchy and then
    /// points references inside the copy at the copied objects. Host calls the lifecycle messages
    /// by name through MonoBehaviour.Send.
    /// </summary>
    public class Object
    {
        private string m_name = string.Empty;
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && IsNull(this));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = src.CloneTree(null, map);
            clone.name = src.name + "(Clone)";
            foreach (object o in map.Values)
            {
                if (o is Component c && !(o is Transform))
                {
                    c.RemapFields(map);
                }
            }
            Host.AddRoot(clone);
            Host.Refresh(clone);
            return (T)map[original];
        }

        /// <summary>Destruction is deferred to the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            Host.DestroyLater(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        internal bool m_isAsset;
        private readonly Transform m_transform;

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            m_isAsset = Host.s_buildingAsset;
            Host.AddRoot(this);
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_active; }
        }

        public bool activeInHierarchy
        {
            get { return m_active && !m_destroyed && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool IsAsset
        {
            get { return m_transform.root.gameObject.m_isAsset; }
        }

        public void SetActive(bool value)
        {
            m_active = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T t && !c.m_destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in m_transform.m_children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            m_components.Add(c);
            Host.Refresh(this);
            return c;
        }

        /// <summary>Finds an active object in the scene by name.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact object name matches here. Unity's GameObject.Find also accepts a
            // hierarchy path with '/' separators.
            foreach (GameObject go in Host.AllObjects())
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
            {
                MethodInfo m = MonoBehaviour.FindMethod(c.GetType(), methodName, 0);
                if (c is MonoBehaviour && m != null)
                {
                    received = true;
                    Host.Call(c, m, null);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            bool building = Host.s_buildingAsset;
            Host.s_buildingAsset = true;
            GameObject go = new GameObject(name);
            Host.s_buildingAsset = building;
            go.m_isAsset = false;
            go.m_active = m_active;
            map[this] = go;
            map[m_transform] = go.m_transform;
            go.m_transform.CopyLocal(m_transform);
            if (parent != null)
            {
                go.m_transform.m_parent = parent;
                parent.m_children.Add(go.m_transform);
            }
            foreach (Component c in m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                Component copy = c.CloneFor(go);
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in m_transform.m_children)
            {
                if (!child.gameObject.m_destroyed)
                {
                    child.gameObject.CloneTree(go.m_transform, map);
                }
            }
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        internal virtual Component CloneFor(GameObject go)
        {
            // Every field is copied, including private and non-serialized ones. Unity's
            // Instantiate copies only serialized fields and leaves the others at their initial
            // values.
            Component copy = (Component)MemberwiseClone();
            copy.m_gameObject = go;
            copy.m_destroyed = false;
            return copy;
        }

        /// <summary>Points references into the cloned hierarchy at their clones.</summary>
        internal void RemapFields(Dictionary<object, object> map)
        {
            for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(this);
                    if (value is Object && map.TryGetValue(value, out object mapped))
                    {
                        f.SetValue(this, mapped);
                    }
                    else if (value is Object[] array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array[i] is object o && map.TryGetValue(o, out object m))
                            {
                                copy.SetValue(m, i);
                            }
                        }
                        f.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                m_enabled = value;
                if (m_gameObject != null)
                {
                    Host.Refresh(m_gameObject);
                }
            }
        }
    }

    /// <summary>Unity calls Awake, OnEnable, Start, Update, OnDisable, OnDestroy and OnTriggerEnter by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_on;
        internal bool m_started;

        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            lock (s_methods)
            {
                if (!s_methods.TryGetValue((type, name), out MethodInfo found))
                {
                    for (Type t = type; t != null && found == null; t = t.BaseType)
                    {
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (m.Name == name && m.GetParameters().Length == argCount)
                            {
                                found = m;
                                break;
                            }
                        }
                    }
                    s_methods[(type, name)] = found;
                }
                return found;
            }
        }

        internal void Send(string message, params object[] args)
        {
            MethodInfo m = FindMethod(GetType(), message, args.Length);
            if (m != null)
            {
                Host.Call(this, m, args);
            }
        }

        internal override Component CloneFor(GameObject go)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(go);
            copy.m_awoken = false;
            copy.m_on = false;
            copy.m_started = false;
            return copy;
        }

        public void Invoke(string methodName, float time)
        {
            Host.AddTimer(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.AddTimer(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Host.CancelTimers(this, methodName);
        }
    }
}
