// Stand-in for the Mercury social service's player profile (a signed-in player or a friend).
namespace Mercury.Social
{
    public interface IProfile
    {
        string Id { get; }
        string Name { get; }
        string PhotoUrl { get; }
    }
}
