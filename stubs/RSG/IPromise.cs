// Stand-in for the RSG C-Sharp-Promise library's IPromise: a promise without a value.
namespace RSG
{
    public interface IPromise
    {
    }
}
