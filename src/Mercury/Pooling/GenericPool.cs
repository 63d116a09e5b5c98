using System;

namespace Mercury.Pooling
{
    public class GenericPool<T>
    {
        public GenericPool() { throw new NotImplementedException(); }
        public T Obtain() { throw new NotImplementedException(); }
        public void Store(T item) { throw new NotImplementedException(); }
    }
}
