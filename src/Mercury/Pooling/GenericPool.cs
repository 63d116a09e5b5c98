/*
 * A last-in-first-out store of reusable objects. Obtain returns null when the pool is empty, and
 * the caller then has to create a new object.
 */
using System.Collections.Generic;

namespace Mercury.Pooling
{
    public class GenericPool<T> where T : class
    {
        private readonly Stack<T> m_items = new Stack<T>();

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
