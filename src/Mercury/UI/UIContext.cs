using System.Collections.Generic;

namespace Mercury.UI
{
    /// <summary>
    /// Storing binds the key's binders when the value changed, or always with notify.
    /// </summary>
    public static class UIContext
    {
        private static Dictionary<string, object> s_values = new Dictionary<string, object>();
        private static List<UIBinder> s_binders = new List<UIBinder>();

        public static T Get<T>(string key)
        {
            object value;
            if (s_values.TryGetValue(key, out value))
            {
                return (T)value;
            }
            return default(T);
        }

        public static void Remove(string key)
        {
            s_values.Remove(key);
        }

        public static void Store(string key, object value)
        {
            Store(key, value, false);
        }

        public static void Store(string key, object value, bool notify)
        {
            object old;
            bool changed = !s_values.TryGetValue(key, out old) || !Equals(old, value);
            s_values[key] = value;

            if (changed || notify)
            {
                foreach (UIBinder binder in s_binders.ToArray())
                {
                    if (binder.key == key)
                    {
                        binder.Bind();
                    }
                }
            }
        }

        /// <summary>
        /// A key that already holds a value binds at once, so a binder enabled later (a scene
        /// loaded again, a view shown again) shows the current value.
        /// </summary>
        internal static void AddBinder(UIBinder binder)
        {
            s_binders.Add(binder);
            if (s_values.ContainsKey(binder.key))
            {
                binder.Bind();
            }
        }

        internal static void RemoveBinder(UIBinder binder)
        {
            s_binders.Remove(binder);
        }
    }
}
