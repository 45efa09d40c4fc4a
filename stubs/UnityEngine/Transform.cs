// Stand-in for UnityEngine.Transform: a 2D world transform (move, turn about Z, scale) under a parent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A 2D transform: positions turn only about Z, and world Euler angles are the parent's and
    /// child's angles added axis by axis, where Unity composes full 3D quaternion rotations. A
    /// scale component of zero makes inverse points and re-parented scales come out as 0 instead of
    /// infinity.
    /// </summary>
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        private Vector3 m_localPosition = Vector3.zero;
        private Vector3 m_localScale = Vector3.one;
        private Vector3 m_localEuler = Vector3.zero;

        internal void CopyLocal(Transform other)
        {
            m_localPosition = other.m_localPosition;
            m_localScale = other.m_localScale;
            m_localEuler = other.m_localEuler;
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return m_parent == null ? this : m_parent.root; }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>Keeps the world position, turn and scale unless told otherwise.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Vector3 scale = lossyScale;
            Vector3 euler = eulerAngles;
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            else
            {
                Host.RemoveRoot(gameObject);
            }
            m_parent = p;
            if (p != null)
            {
                p.m_children.Add(this);
            }
            else
            {
                Host.AddRoot(gameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                eulerAngles = euler;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Host.Refresh(gameObject);
        }

        static float Div(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_localEuler; }
            set { m_localEuler = value; }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 eulerAngles
        {
            get { return m_parent == null ? m_localEuler : m_parent.eulerAngles + m_localEuler; }
            set { m_localEuler = m_parent == null ? value : value - m_parent.eulerAngles; }
        }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            Vector3 p = Rotate(Vector3.Scale(local, lossyScale), eulerAngles.z);
            return position + p;
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = Rotate(world - position, -eulerAngles.z);
            Vector3 s = lossyScale;
            return new Vector3(Div(p.x, s.x), Div(p.y, s.y), Div(p.z, s.z));
        }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180.0;
            float c = (float)Math.Cos(r);
            float s = (float)Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }
}
