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
    /// The callback runs after the scene change and waits only one frame.
    /// </summary>
    public void ChangeToWorldMap()
    {
        MercuryGameProxy.ChangeScene("WorldMap", this.callback);
    }

    private IEnumerator callback(object[] param)
    {
        yield return null;
    }
}
