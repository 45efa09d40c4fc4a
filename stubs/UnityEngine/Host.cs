// Stand-in for Unity's player loop: the one scene, its frame step (main-thread work, Start/Update,
// timers, tweens, triggers, deferred destroys, scene loads), the scenes and prefabs the host
// registered, and the pointer, button and key input the host sends.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Drives one scene from test code: Step runs posted actions, then Start and Update on active
    /// behaviours, Invoke timers, tweens, physics, deferred destroys, and finally any scene load
    /// that was asked for during the frame. Input comes only from Tap, Click and Press, and time
    /// moves only by the dt given to Step, or by 1/60 s per frame in Run. Reset clears every
    /// registry, so each test starts with no scenes, prefabs, cached assets or timers.
    /// </summary>
    public static class Host
    {
        internal static bool s_buildingAsset;
        static bool s_loading;
        static readonly List<GameObject> s_roots = new List<GameObject>();
        static readonly List<Object> s_toDestroy = new List<Object>();
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> s_prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
        static readonly List<Timer> s_timers = new List<Timer>();
        static readonly Queue<Action> s_mainThread = new Queue<Action>();
        static string s_pendingScene;
        internal static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();

        class Timer
        {
            public MonoBehaviour m_owner;
            public string m_method;
            public float m_time;
            public float m_repeat;
        }

        /// <summary>True once Application.Quit was called.</summary>
        public static bool QuitRequested { get; internal set; }

        public static string ActiveScene { get; private set; }

        /// <summary>Forgets everything: scene, assets, timers, tweens (for tests).</summary>
        public static void Reset()
        {
            s_roots.Clear();
            s_toDestroy.Clear();
            s_scenes.Clear();
            s_prefabBuilders.Clear();
            s_assets.Clear();
            s_timers.Clear();
            lock (s_mainThread)
            {
                s_mainThread.Clear();
            }
            s_pendingScene = null;
            s_keys.Clear();
            QuitRequested = false;
            ActiveScene = null;
            Time.time = 0;
            DG.Tweening.DOTween.KillAll();
        }

        public static void RegisterScene(string name, Action build)
        {
            s_scenes[name] = build;
        }

        /// <summary>A prefab is built once, on its first load, as an asset outside the scene.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            s_prefabBuilders[path] = build;
        }

        internal static Object LoadAsset(string path, Type type)
        {
            if (!s_assets.TryGetValue(path + ":" + type.Name, out Object asset))
            {
                bool building = s_buildingAsset;
                s_buildingAsset = true;
                try
                {
                    if (type == typeof(GameObject) && s_prefabBuilders.TryGetValue(path, out Func<GameObject> build))
                    {
                        asset = build();
                    }
                    else
                    {
                        asset = Resources.Placeholder(path, type);
                    }
                }
                finally
                {
                    s_buildingAsset = building;
                }
                s_assets[path + ":" + type.Name] = asset;
            }
            return asset;
        }

        /// <summary>Replaces the scene at once: the old objects are destroyed, the new ones built, then woken.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in s_roots.ToArray())
            {
                DestroyNow(go);
            }
            s_roots.Clear();
            ActiveScene = name;
            s_loading = true;
            try
            {
                s_scenes[name]();
            }
            finally
            {
                s_loading = false;
            }
            foreach (GameObject go in s_roots.ToArray())
            {
                Refresh(go);
            }
        }

        internal static void LoadSceneLater(string name)
        {
            s_pendingScene = name;
        }

        /// <summary>Runs an action on the main thread at the start of the next frame.</summary>
        public static void Post(Action action)
        {
            lock (s_mainThread)
            {
                s_mainThread.Enqueue(action);
            }
        }

        public static void Step()
        {
            Step(1f / 60f);
        }

        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            while (true)
            {
                Action action;
                lock (s_mainThread)
                {
                    if (s_mainThread.Count == 0)
                    {
                        break;
                    }
                    action = s_mainThread.Dequeue();
                }
                Guard(action);
            }
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live)
            {
                if (b.m_on && !b.m_started && !b.m_destroyed)
                {
                    b.m_started = true;
                    b.Send("Start");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.m_on && b.m_started && !b.m_destroyed)
                {
                    b.Send("Update");
                }
            }
            RunTimers(dt);
            DG.Tweening.DOTween.Update(dt);
            // The physics step and its trigger messages run after Update here. In Unity, physics
            // and its trigger callbacks come before Update in each frame.
            Physics.Step();
            foreach (Object o in s_toDestroy.ToArray())
            {
                DestroyNow(o);
            }
            s_toDestroy.Clear();
            s_keys.Clear();
            if (s_pendingScene != null)
            {
                string scene = s_pendingScene;
                s_pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>Runs frames for the given number of seconds, at 60 a second.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Step();
            }
        }

        /// <summary>Pointer down on the top active IPointerDownHandler.</summary>
        public static bool Tap()
        {
            // Unlike Unity's EventSystem, no raycast picks the target. The last active handler in
            // hierarchy order gets the press, with no pointer position and no pointer-up or click
            // events to follow.
            IPointerDownHandler top = null;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b is IPointerDownHandler h && b.m_on)
                {
                    top = h;
                }
            }
            if (top == null)
            {
                return false;
            }
            Guard(() => top.OnPointerDown(new PointerEventData()));
            return true;
        }

        /// <summary>A button press: the public method on the active component of that type.</summary>
        public static bool Click(string typeName, string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.GetType().Name == typeName && b.m_on)
                {
                    MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
                    if (m == null)
                    {
                        return false;
                    }
                    Call(b, m, null);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Holds a key down for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            s_keys.Add(key);
        }

        /// <summary>The active texts on screen with their object names.</summary>
        public static List<string> Texts()
        {
            List<string> lines = new List<string>();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b is UI.Text t && b.m_on && t.text.Length > 0)
                {
                    lines.Add(t.gameObject.name + ": " + t.text);
                }
            }
            return lines;
        }

        /// <summary>Ends the run as Unity does on quit: every object is disabled and destroyed.</summary>
        public static void Shutdown()
        {
            // Unlike Unity's quit, no OnApplicationQuit message is sent before the objects are
            // disabled and destroyed.
            foreach (GameObject go in s_roots.ToArray())
            {
                DestroyNow(go);
            }
            s_roots.Clear();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!go.m_isAsset && !s_roots.Contains(go))
            {
                s_roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_roots.Remove(go);
        }

        /// <summary>The scene's active objects in hierarchy order.</summary>
        internal static List<GameObject> AllObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in s_roots.ToArray())
            {
                Collect(root, list);
            }
            return list;
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            if (go.m_destroyed || !go.m_active)
            {
                return;
            }
            list.Add(go);
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Collect(child.gameObject, list);
            }
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects())
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c is MonoBehaviour b && !b.m_destroyed)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        /// <summary>Brings each behaviour under go in line with its active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            if (s_loading || s_buildingAsset || go.m_destroyed || go.IsAsset)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour b && !b.m_destroyed)
                {
                    if (active && !b.m_awoken)
                    {
                        b.m_awoken = true;
                        b.Send("Awake");
                    }
                    bool on = active && b.enabled;
                    if (on && !b.m_on)
                    {
                        b.m_on = true;
                        b.Send("OnEnable");
                    }
                    else if (!on && b.m_on)
                    {
                        b.m_on = false;
                        b.Send("OnDisable");
                    }
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void DestroyLater(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !s_toDestroy.Contains(obj))
            {
                s_toDestroy.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.m_components.ToArray())
                {
                    DestroyNow(c);
                }
                go.m_destroyed = true;
                if (go.transform.m_parent != null)
                {
                    go.transform.m_parent.m_children.Remove(go.transform);
                }
                s_roots.Remove(go);
            }
            else
            {
                if (obj is MonoBehaviour b)
                {
                    if (b.m_on)
                    {
                        b.m_on = false;
                        b.Send("OnDisable");
                    }
                    if (b.m_awoken)
                    {
                        b.Send("OnDestroy");
                    }
                    s_timers.RemoveAll(t => t.m_owner == b);
                }
                obj.m_destroyed = true;
            }
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_timers.Add(new Timer { m_owner = owner, m_method = method, m_time = time, m_repeat = repeat });
        }

        internal static void CancelTimers(MonoBehaviour owner, string method)
        {
            s_timers.RemoveAll(t => t.m_owner == owner && (method == null || t.m_method == method));
        }

        static void RunTimers(float dt)
        {
            foreach (Timer t in s_timers.ToArray())
            {
                if (!s_timers.Contains(t))
                {
                    continue;
                }
                t.m_time -= dt;
                if (t.m_time > 0)
                {
                    continue;
                }
                if (t.m_repeat > 0)
                {
                    t.m_time += t.m_repeat;
                }
                else
                {
                    s_timers.Remove(t);
                }
                t.m_owner.Send(t.m_method);
            }
        }

        /// <summary>A script's exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            Guard(() => m.Invoke(target, args));
        }
    }
}
