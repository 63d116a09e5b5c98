/// <summary>
/// Joins the player model and photo loading into one profile type.
/// </summary>
public interface IPlayerProfile : IPlayerModel, IPhotoLoader
{
}
