/*
 * Contract for a score board row bound to a player model.
 */
using UnityEngine.UI;

namespace CustomScoreBoard
{
    public interface IScoreBoardItem
    {
        IPlayerModel PlayerModel { get; set; }
        Text PlayerName { get; set; }
        Image PlayerPhoto { get; set; }
        void SetData(IPlayerModel model);
    }
}
