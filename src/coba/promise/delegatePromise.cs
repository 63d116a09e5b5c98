/*
 * A parameterless factory that returns an RSG promise when invoked.
 */
using RSG;

namespace coba.promise
{
    public delegate IPromise delegatePromise();
}
