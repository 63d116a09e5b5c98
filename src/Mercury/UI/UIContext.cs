using System.Collections.Generic;

namespace Mercury.UI
{
    /// <summary>
    /// Values shown by the UI, by key. Storing a value binds the enabled binders of its key when the
    /// value changed, or always when notify is true (for an object changed in place, such as the
    /// displayed order).
    /// </summary>
    public static class UIContext
    {
        private static Dictionary<string, object> s_values = new Dictionary<string, object>();
        private static Dictionary<string, List<UIBinder>> s_binders = new Dictionary<string, List<UIBinder>>();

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

            List<UIBinder> binders;
            if ((changed || notify) && s_binders.TryGetValue(key, out binders))
            {
                foreach (UIBinder binder in binders.ToArray())
                {
                    binder.Bind();
                }
            }
        }

        internal static void AddBinder(UIBinder binder)
        {
            List<UIBinder> binders;
            if (!s_binders.TryGetValue(binder.key, out binders))
            {
                binders = new List<UIBinder>();
                s_binders.Add(binder.key, binders);
            }
            binders.Add(binder);
        }

        internal static void RemoveBinder(UIBinder binder)
        {
            List<UIBinder> binders;
            if (s_binders.TryGetValue(binder.key, out binders))
            {
                binders.Remove(binder);
            }
        }
    }
}
