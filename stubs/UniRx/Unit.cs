// Stand-in for UniRx's Unit: the value of an observable that only tells that something happened.
namespace UniRx
{
    public struct Unit
    {
        public static Unit Default
        {
            get { return new Unit(); }
        }
    }
}
