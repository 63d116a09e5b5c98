// Stand-in for the Unity engine's serialization as Instantiate uses it (not a Unity API): clones a hierarchy and copies the serialized fields of its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies a script's public and [SerializeField] fields, a stand-in's all but [NonSerialized] ones;
    /// references inside the cloned hierarchy (delegate targets too) lead to the clones.
    /// </summary>
    internal static class ObjectCloner
    {
        private const BindingFlags c_declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

        internal static Dictionary<object, object> Clone(GameObject original)
        {
            Dictionary<object, object> clones = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> originals = new List<Component>();
            GameObject root = CloneObject(original, null, clones, originals);
            foreach (Component component in originals)
            {
                CopyFields(component, clones[component], clones);
            }
            root.name = original.name + "(Clone)";
            root.transform.localPosition = original.transform.position;
            PlayerLoop.AddRoot(root.transform);
            foreach (GameObject gameObject in PlayerLoop.Hierarchy(root))
            {
                PlayerLoop.ActivateObject(gameObject);
            }
            return clones;
        }

        private static GameObject CloneObject(GameObject original, Transform parent, Dictionary<object, object> clones, List<Component> originals)
        {
            Transform transform = (Transform)Activator.CreateInstance(original.transform.GetType(), true);
            GameObject clone = new GameObject(original.name, transform);
            clone.m_activeSelf = original.m_activeSelf;
            clone.layer = original.layer;
            clones[original] = clone;
            clones[original.transform] = transform;
            originals.Add(original.transform);
            if (parent != null)
            {
                transform.m_parent = parent;
                parent.m_children.Add(transform);
            }
            foreach (Component component in original.m_components)
            {
                if (component is Transform || component.m_destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.m_gameObject = clone;
                clone.m_components.Add(copy);
                PlayerLoop.RegisterComponent(copy);
                clones[component] = copy;
                originals.Add(component);
            }
            foreach (Transform child in original.transform.m_children)
            {
                CloneObject(child.gameObject, transform, clones, originals);
            }
            return clone;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> clones)
        {
            foreach (FieldInfo field in SerializedFields(source.GetType()))
            {
                field.SetValue(target, CopyValue(field.GetValue(source), clones));
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> clones)
        {
            // A null stays null here, while Unity's serializer turns a null array, List<T> or
            // [Serializable] class field into an empty or default-built one in the clone.
            if (value == null)
            {
                return null;
            }
            object copy;
            if (clones.TryGetValue(value, out copy))
            {
                return copy;
            }
            Type type = value.GetType();
            Delegate callback = value as Delegate;
            // Value types come back whole, so a struct keeps its unserialized fields and any
            // Object reference inside it still leads to the original; Unity rebuilds a serialized
            // struct field by field and remaps such references to the clones.
            if (value is Object || type.IsValueType || value is string)
            {
                return value;
            }
            if (callback != null)
            {
                return Rebind(callback, clones);
            }
            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
                clones[value] = arrayCopy;
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), clones), i);
                }
                return arrayCopy;
            }
            if (IsList(type))
            {
                IList listCopy = (IList)Activator.CreateInstance(type);
                clones[value] = listCopy;
                foreach (object item in (IList)value)
                {
                    listCopy.Add(CopyValue(item, clones));
                }
                return listCopy;
            }
            if ((!IsStandIn(type) && !type.IsDefined(typeof(SerializableAttribute), false)) || type.Assembly == typeof(object).Assembly)
            {
                return value;
            }
            copy = type.GetConstructor(c_declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            // Registering the copy makes fields that shared one instance share one copy, as arrays
            // and lists do above; Unity's plain serialization, without [SerializeReference], gives
            // each field its own copy instead.
            clones[value] = copy;
            CopyFields(value, copy, clones);
            return copy;
        }

        private static Delegate Rebind(Delegate callback, Dictionary<object, object> clones)
        {
            Delegate result = null;
            foreach (Delegate part in callback.GetInvocationList())
            {
                object target;
                if (part.Target != null && clones.TryGetValue(part.Target, out target))
                {
                    result = Delegate.Combine(result, Delegate.CreateDelegate(part.GetType(), target, part.Method));
                }
                else
                {
                    result = Delegate.Combine(result, part);
                }
            }
            return result;
        }

        private static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> fields;
            if (!s_fields.TryGetValue(type, out fields))
            {
                fields = new List<FieldInfo>();
                for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
                {
                    foreach (FieldInfo field in current.GetFields(c_declared))
                    {
                        if (field.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            continue;
                        }
                        if (IsStandIn(current) || ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsInitOnly && IsSerialized(field.FieldType, true)))
                        {
                            fields.Add(field);
                        }
                    }
                }
                s_fields[type] = fields;
            }
            return fields;
        }

        private static bool IsSerialized(Type type, bool allowCollection)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray || IsList(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                return allowCollection && (!type.IsArray || type.GetArrayRank() == 1) && IsSerialized(element, false);
            }
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract || type.Assembly == typeof(object).Assembly)
            {
                return false;
            }
            return IsStandIn(type) || type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsStandIn(Type type)
        {
            return type.Assembly == typeof(Object).Assembly;
        }

        private static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}
