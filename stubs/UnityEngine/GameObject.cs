// Stand-in for the Unity engine's GameObject: components, active state with cascading OnEnable/OnDisable, and component lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : UnityEngine.Object
    {
        [NonSerialized]
        internal readonly List<Component> m_components = new List<Component>();
        [NonSerialized]
        internal Transform m_transform;
        [NonSerialized]
        internal bool m_activeSelf = true;
        [NonSerialized]
        internal bool m_isAsset;
        [NonSerialized]
        internal bool m_dontDestroyOnLoad;
        [NonSerialized]
        private int m_layer;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AttachTransform(new Transform());
            PlayerLoop.AddRoot(m_transform);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            AttachTransform(transform);
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public int layer
        {
            get { return m_layer; }
            // Any int is stored; Unity accepts only layers 0 to 31 and reports an error otherwise.
            set { m_layer = value; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform current = m_transform; current != null; current = current.m_parent)
                {
                    if (!current.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Live: active in the hierarchy of the scene, not destroyed and not part of a prefab asset;
        /// only live objects get messages.
        /// </summary>
        internal bool IsLive
        {
            get
            {
                for (Transform current = m_transform; ; current = current.m_parent)
                {
                    GameObject gameObject = current.m_gameObject;
                    if (!gameObject.m_activeSelf || gameObject.m_destroyed)
                    {
                        return false;
                    }
                    if (current.m_parent == null)
                    {
                        return !gameObject.m_isAsset;
                    }
                }
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf != value)
            {
                PlayerLoop.ChangeHierarchy(this, delegate { m_activeSelf = value; });
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_transform is RectTransform))
                {
                    m_transform.ReplaceWith(new RectTransform());
                }
                return m_transform;
            }
            // Only m_Type0 of each RequireComponent is added here; Unity also adds the types in
            // m_Type1 and m_Type2.
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!required.m_Type0.IsAbstract && GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            // An abstract type makes this throw, whereas Unity logs an error and returns null.
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.m_gameObject = this;
            m_components.Add(component);
            PlayerLoop.RegisterComponent(component);
            PlayerLoop.Activate(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T && !component.m_destroyed)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_components)
            {
                if (type.IsInstanceOfType(component) && !component.m_destroyed)
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            CollectComponents(found);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in PlayerLoop.Hierarchy(this))
            {
                if (includeInactive || gameObject.activeInHierarchy)
                {
                    gameObject.CollectComponents(found);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform current = m_transform; current != null; current = current.m_parent)
            {
                if (current.m_gameObject.activeInHierarchy)
                {
                    T component = current.m_gameObject.GetComponent<T>();
                    if (component != null)
                    {
                        return component;
                    }
                }
            }
            return default(T);
        }

        private void CollectComponents<T>(List<T> found)
        {
            foreach (Component component in m_components)
            {
                if (component is T && !component.m_destroyed)
                {
                    found.Add((T)(object)component);
                }
            }
        }

        private void AttachTransform(Transform transform)
        {
            transform.m_gameObject = this;
            m_transform = transform;
            m_components.Insert(0, transform);
        }
    }
}
