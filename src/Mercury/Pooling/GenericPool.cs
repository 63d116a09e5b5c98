using System.Collections.Generic;

namespace Mercury.Pooling
{
    /// <summary>
    /// Obtain hands out a stored object, or null when none is stored; Store puts one back.
    /// </summary>
    public class GenericPool<T> where T : class
    {
        private Stack<T> m_items;

        public GenericPool()
        {
            m_items = new Stack<T>();
        }

        public T Obtain()
        {
            return m_items.Count > 0 ? m_items.Pop() : null;
        }

        public void Store(T item)
        {
            m_items.Push(item);
        }
    }
}
