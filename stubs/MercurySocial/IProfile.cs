namespace Mercury.Social
{
    public interface IProfile
    {
        string PhotoUrl { get; }
    }
}
