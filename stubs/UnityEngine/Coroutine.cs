namespace UnityEngine
{
    public sealed class Coroutine : UnityEngine.YieldInstruction
    {
    }
}
