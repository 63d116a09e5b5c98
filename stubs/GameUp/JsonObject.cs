namespace GameUp
{
    public class JsonObject
    {
    }
}
