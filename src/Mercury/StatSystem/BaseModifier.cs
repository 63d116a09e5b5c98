namespace Mercury.StatSystem
{
    public class BaseModifier
    {
    }
}
