using System.Collections;
using System.Collections.Generic;

using Mercury;
using Mercury.Event;
using Mercury.UI;
using Mercury.Util;


using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// The callback runs after the scene change and waits only one frame. After a first clear the
    /// player's avatar then walks from the cleared stage to the next one.
    /// </summary>
    public void ChangeToWorldMap()
    {
        PlayerTravelerController.changingPosition = UIContext.Get<bool>("first_clear");
        UIContext.Store("first_clear", false);
        MercuryGameProxy.ChangeScene("WorldMap", this.callback, PlayerTravelerController.changingPosition ? MercuryGameProxy.GetCurrentStage() : null);
    }

    private IEnumerator callback(object[] param)
    {
        yield return null;
        if (PlayerTravelerController.changingPosition)
        {
            UIEvent.ChangeTravelerPosition(true, (IStage)param[0]);
        }
    }
}
