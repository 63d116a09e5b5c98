// Stand-in for the Unity engine's Transform: the parent/child hierarchy with sibling order, local and world position and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// World values compose position, rotation and scale through the parents (lossyScale is the
    /// product of the scales, as for unrotated parents).
    /// </summary>
    public class Transform : UnityEngine.Component
    {
        [NonSerialized]
        internal Transform m_parent;
        [NonSerialized]
        internal readonly List<Transform> m_children = new List<Transform>();
        private Vector3 m_localPosition;
        private Vector3 m_localScale = Vector3.one;
        private Quaternion m_localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform current = this;
                while (current.m_parent != null)
                {
                    current = current.m_parent;
                }
                return current;
            }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public virtual Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPosition, m_localRotation, m_localScale);
                return m_parent == null ? local : m_parent.localToWorldMatrix * local;
            }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            return this.position + rotation * Vector3.Scale(lossyScale, position);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return Divide(Quaternion.Inverse(rotation) * (position - this.position), lossyScale);
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException here, where Unity throws a
            // UnityException.
            return m_children[index];
        }

        /// <summary>
        /// Finds a direct child by name; a path "a/b" descends one level a part.
        /// </summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_parent)
            {
                return;
            }
            for (Transform ancestor = parent; ancestor != null; ancestor = ancestor.m_parent)
            {
                if (ancestor == this)
                {
                    Debug.LogError("SetParent: '" + name + "' cannot become a child of itself or of its own child.");
                    return;
                }
            }
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            PlayerLoop.ChangeHierarchy(gameObject, delegate
            {
                Siblings.Remove(this);
                m_parent = parent;
                gameObject.m_isAsset = false;
                Siblings.Add(this);
            });
            if (worldPositionStays)
            {
                localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
                rotation = worldRotation;
                position = worldPosition;
            }
        }

        public int GetSiblingIndex()
        {
            return Math.Max(0, Siblings.IndexOf(this));
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = Siblings;
            if (siblings.Remove(this))
            {
                siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
            }
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        /// <summary>
        /// The list this transform is kept in: its parent's children, or the scene's roots (a prefab
        /// asset's root is in neither).
        /// </summary>
        internal List<Transform> Siblings
        {
            get
            {
                if (m_parent != null)
                {
                    return m_parent.m_children;
                }
                return gameObject.m_isAsset ? new List<Transform>() : PlayerLoop.s_roots;
            }
        }

        internal void ReplaceWith(Transform replacement)
        {
            GameObject owner = gameObject;
            replacement.m_gameObject = owner;
            replacement.m_parent = m_parent;
            replacement.m_children.AddRange(m_children);
            foreach (Transform child in m_children)
            {
                child.m_parent = replacement;
            }
            replacement.localPosition = m_localPosition;
            replacement.m_localScale = m_localScale;
            replacement.m_localRotation = m_localRotation;
            List<Transform> siblings = Siblings;
            int index = siblings.IndexOf(this);
            if (index >= 0)
            {
                siblings[index] = replacement;
            }
            owner.m_components[0] = replacement;
            owner.m_transform = replacement;
            m_destroyed = true;
        }

        private static Vector3 Divide(Vector3 value, Vector3 scale)
        {
            return new Vector3(scale.x == 0f ? 0f : value.x / scale.x, scale.y == 0f ? 0f : value.y / scale.y, scale.z == 0f ? 0f : value.z / scale.z);
        }
    }
}
