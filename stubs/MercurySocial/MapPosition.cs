namespace Mercury.Social
{
    public class MapPosition
    {
    }
}
