// Stand-in for the Unity engine's message dispatch (not a Unity API): finds a script's message methods (Awake, Update, OnApplicationPause, ...) by reflection, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ScriptMessages
    {
        private const BindingFlags c_declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        /// <summary>
        /// Calls the most derived method of that name taking no argument or the one given; an exception
        /// is logged, as in Unity. A returned IEnumerator runs as a coroutine (IEnumerator Start).
        /// </summary>
        internal static void Send(Component component, string message, params object[] argument)
        {
            MethodInfo method = Find(component.GetType(), message, argument.Length);
            if (method == null)
            {
                return;
            }
            object result;
            try
            {
                result = method.Invoke(component, method.GetParameters().Length == 0 ? null : argument);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException);
                return;
            }
            catch (ArgumentException exception)
            {
                Debug.LogException(exception);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (routine != null && behaviour != null)
            {
                behaviour.StartCoroutine(routine);
            }
        }

        private static MethodInfo Find(Type type, string message, int maxParameters)
        {
            Dictionary<string, MethodInfo> methods;
            if (!s_methods.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                s_methods[type] = methods;
            }
            MethodInfo found;
            if (!methods.TryGetValue(message, out found))
            {
                for (Type current = type; current != null && found == null; current = current.BaseType)
                {
                    foreach (MethodInfo method in current.GetMethods(c_declared))
                    {
                        if (method.Name == message && method.GetParameters().Length <= maxParameters && !method.IsGenericMethodDefinition)
                        {
                            found = method;
                            break;
                        }
                    }
                }
                methods[message] = found;
            }
            return found;
        }
    }
}
