// Stand-in for the Unity engine's Object: names, Unity's fake null, deferred Destroy, DontDestroyOnLoad and Instantiate.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized]
        private string m_name;
        [NonSerialized]
        private HideFlags m_hideFlags;
        [NonSerialized]
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public HideFlags hideFlags
        {
            get { return m_hideFlags; }
            set { m_hideFlags = value; }
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity, once its destruction has taken
        /// effect at the end of the frame.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.m_destroyed;
            bool yNull = ReferenceEquals(y, null) || y.m_destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public override bool Equals(object other)
        {
            Object otherObject = other as Object;
            if (other != null && otherObject == null)
            {
                return false;
            }
            return this == otherObject;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return m_destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null))
            {
                PlayerLoop.ScheduleDestroy(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject;
            Component component = target as Component;
            if (component != null)
            {
                gameObject = component.gameObject;
            }
            if (gameObject != null)
            {
                gameObject.transform.root.gameObject.m_dontDestroyOnLoad = true;
            }
        }

        /// <summary>
        /// Clones a GameObject's whole hierarchy (or that of a component's GameObject); references
        /// that lead inside the cloned hierarchy point at the clones.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Component component = original as Component;
            GameObject gameObject = original as GameObject;
            if (component != null)
            {
                gameObject = component.gameObject;
            }
            if (gameObject == null)
            {
                // A non-GameObject copy comes from MemberwiseClone here, a shallow copy of every
                // field, serialized or not, whose references stay shared with the original; Unity
                // builds such a copy from the object's serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            Dictionary<object, object> clones = ObjectCloner.Clone(gameObject);
            return (T)clones[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectOfType(typeof(T)) as T;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Component component in PlayerLoop.Components)
            {
                if (type.IsInstanceOfType(component) && !component.m_destroyed && component.gameObject.IsLive)
                {
                    return component;
                }
            }
            return null;
        }
    }
}
