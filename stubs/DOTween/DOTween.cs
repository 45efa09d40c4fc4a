// Stand-in for DOTween (DG.Tweening): sequences and the DO* shortcuts the game's scripts call. Tweens
// really move their values over the host's frames with their ease and loops, and run their callbacks;
// a tween whose target was destroyed stops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Imitates the DOTween calls the game uses: each Tweener and Sequence joins one static list,
    /// DOTween.Update moves each on by the frame time through Goto, and a Sequence places its
    /// nested tweens and callbacks by their start times on its own clock. A tween whose Unity
    /// target was destroyed is dropped at its next step. The Ease enum holds six of DOTween's many
    /// values, and any value Evaluate does not know gives a linear curve.
    /// </summary>
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InBack,
        OutCubic
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        LocalAxisAdd
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float m_duration;
        /// <summary>
        /// New tweeners start with OutSine here, unlike DOTween, whose default ease is OutQuad
        /// unless its settings change it.
        /// </summary>
        internal Ease m_ease = Ease.OutSine;
        internal int m_loops = 1;
        internal float m_elapsed;
        internal bool m_begun;
        internal bool m_nested;
        internal UnityEngine.Object m_target;

        internal float TotalDuration
        {
            get { return m_loops < 0 ? float.PositiveInfinity : m_duration * m_loops; }
        }

        internal bool TargetGone
        {
            get { return !ReferenceEquals(m_target, null) && m_target == null; }
        }

        /// <summary>Places the tween at time t from its start; returns false when it must stop.</summary>
        internal bool Goto(float t)
        {
            if (TargetGone)
            {
                return false;
            }
            if (!m_begun)
            {
                m_begun = true;
                Begin();
            }
            float local = t;
            if (m_duration > 0 && t < TotalDuration)
            {
                int loop = (int)(t / m_duration);
                local = t - loop * m_duration;
                if (loop > 0 && local < 1e-6f)
                {
                    local = m_duration;
                }
                Seek(local, loop);
            }
            else
            {
                Seek(m_duration, m_loops < 0 ? 0 : m_loops - 1);
            }
            return true;
        }

        internal abstract void Begin();

        /// <summary>Applies the state at time local within loop number loop.</summary>
        internal abstract void Seek(float local, int loop);

        internal float Eased(float local)
        {
            return DOTween.Evaluate(m_ease, m_duration <= 0 ? 1 : Math.Min(1, local / m_duration));
        }
    }

    public class Tweener : Tween
    {
        private readonly Action<float> m_begin;
        private readonly Action<float> m_apply;

        internal Tweener(UnityEngine.Object target, float duration, Action<float> begin, Action<float> apply)
        {
            m_target = target;
            m_duration = duration;
            m_begin = begin;
            m_apply = apply;
            DOTween.Add(this);
        }

        internal override void Begin()
        {
            m_begin(0);
        }

        internal override void Seek(float local, int loop)
        {
            m_apply(Eased(local));
        }
    }

    public class Sequence : Tween
    {
        class Item
        {
            public float m_at;
            public Tween m_tween;
            public TweenCallback m_callback;
            public bool m_done;
        }

        private readonly List<Item> m_items = new List<Item>();
        private int m_lastLoop;

        internal Sequence()
        {
            m_ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t)
        {
            return Insert(m_duration, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            t.m_nested = true;
            m_items.Add(new Item { m_at = atPosition, m_tween = t });
            m_duration = Math.Max(m_duration, atPosition + t.TotalDuration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            m_duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            m_items.Add(new Item { m_at = m_duration, m_callback = callback });
            return this;
        }

        internal override void Begin()
        {
        }

        internal override void Seek(float local, int loop)
        {
            if (loop != m_lastLoop)
            {
                // A new loop finishes what the last one left, then starts again from the start.
                SeekItems(m_duration);
                m_lastLoop = loop;
                foreach (Item item in m_items)
                {
                    item.m_done = false;
                }
            }
            float t = m_duration <= 0 ? 0 : DOTween.Evaluate(m_ease, local / m_duration) * m_duration;
            SeekItems(t);
        }

        void SeekItems(float t)
        {
            foreach (Item item in m_items)
            {
                if (item.m_done || t < item.m_at)
                {
                    continue;
                }
                if (item.m_callback != null)
                {
                    item.m_done = true;
                    item.m_callback();
                    continue;
                }
                if (!item.m_tween.Goto(t - item.m_at))
                {
                    continue;
                }
                if (t - item.m_at >= item.m_tween.TotalDuration)
                {
                    item.m_done = true;
                }
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween t)
        {
            s_tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            s_tweens.Remove(t);
        }

        public static void KillAll()
        {
            s_tweens.Clear();
        }

        /// <summary>Moves every tween on by dt; called once a frame by the host.</summary>
        public static void Update(float dt)
        {
            // DOTween updates itself every frame, but in this stub nothing moves unless the host
            // calls Update.
            foreach (Tween t in s_tweens.ToArray())
            {
                if (!s_tweens.Contains(t))
                {
                    continue;
                }
                t.m_elapsed += dt;
                bool alive = false;
                try
                {
                    alive = t.Goto(t.m_elapsed);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (!alive || t.m_elapsed >= t.TotalDuration)
                {
                    s_tweens.Remove(t);
                }
            }
        }

        internal static int Kill(UnityEngine.Object target)
        {
            return s_tweens.RemoveAll(t => ReferenceEquals(t.m_target, target));
        }

        internal static float Evaluate(Ease ease, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            const float c1 = 1.70158f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine:
                    return -((float)Math.Cos(Math.PI * t) - 1) / 2;
                case Ease.InBack:
                    return (c1 + 1) * t * t * t - c1 * t * t;
                case Ease.OutCubic:
                    return 1 - (1 - t) * (1 - t) * (1 - t);
            }
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // Loops here always restart from the start, and -1 loops forever. DOTween's overloads
            // that take a LoopType, such as Yoyo, are not imitated.
            t.m_loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static void Kill(this Tween t)
        {
            // Unlike DOTween's Kill, this takes no complete argument and never jumps the tween to
            // its end. It only takes the tween off the update list.
            DOTween.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        static Tweener Vector(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, float duration)
        {
            Vector3 from = Vector3.zero;
            Vector3 to = Vector3.zero;
            return new Tweener(target, duration, _ => { from = get(); to = end(from); }, e => set(Vector3.Lerp(from, to, e)));
        }

        static Tweener Float(UnityEngine.Object target, Func<float> get, Action<float> set, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, _ => from = get(), e => set(Lerp(from, endValue, e)));
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, () => t.localScale, v => t.localScale = v, _ => endValue, duration);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, () => t.position, v => t.position = v, _ => endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, () => t.localPosition, v => t.localPosition = v, _ => endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Vector(t, () => t.localPosition, v => t.localPosition = v, f => new Vector3(endValue, f.y, f.z), duration);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Vector(t, () => t.localPosition, v => t.localPosition = v, f => new Vector3(f.x, endValue, f.z), duration);
        }

        /// <summary>Moves to endValue while hopping numJumps times jumpPower high.</summary>
        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 from = Vector3.zero;
            Tweener jump = new Tweener(t, duration, _ => from = t.localPosition, e =>
            {
                Vector3 p = Vector3.Lerp(from, endValue, e);
                p.y += jumpPower * (float)Math.Abs(Math.Sin(Math.PI * e * numJumps));
                t.localPosition = p;
            });
            jump.m_ease = Ease.Linear;
            return DOTween.Sequence().Append(jump);
        }

        /// <summary>Fast takes the short way to the angle, FastBeyond360 turns all the way, LocalAxisAdd adds the angle.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd)
            {
                return Vector(t, () => t.localEulerAngles, v => t.localEulerAngles = v, f => f + endValue, duration);
            }
            return Vector(t, () => t.eulerAngles, v => t.eulerAngles = v, f => mode == RotateMode.Fast ? f + Shortest(endValue - f) : endValue, duration);
        }

        static Vector3 Shortest(Vector3 d)
        {
            return new Vector3(Wrap(d.x), Wrap(d.y), Wrap(d.z));
        }

        static float Wrap(float a)
        {
            a %= 360;
            if (a > 180)
            {
                a -= 360;
            }
            if (a < -180)
            {
                a += 360;
            }
            return a;
        }

        public static int DOKill(this Transform t)
        {
            return DOTween.Kill(t);
        }

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return Float(g, () => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), endValue, duration);
        }

        public static Tweener DOFillAmount(this Image image, float endValue, float duration)
        {
            return Float(image, () => image.fillAmount, f => image.fillAmount = f, endValue, duration);
        }

        public static Tweener DOValue(this Slider slider, float endValue, float duration)
        {
            return Float(slider, () => slider.value, f => slider.value = f, endValue, duration);
        }
    }
}
