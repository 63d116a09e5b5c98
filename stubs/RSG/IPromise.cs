namespace RSG
{
    public interface IPromise
    {
    }
}
