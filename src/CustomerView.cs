public class CustomerView : UnityEngine.MonoBehaviour
{
    public int column;
    public float jumpDelta;
    public float max;
    public float min;
    public float moveDuration;
    public float xDelta;
    public float yBase;
    public float yDelta;
}
