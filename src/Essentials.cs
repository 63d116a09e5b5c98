/*
 * When the application resumes from a pause, the screen orientation is forced back to portrait.
 */
using UnityEngine;
using Utilities;

public class Essentials : MonoBehaviour {

    public GameObject[] EssentialsObject;


    void OnApplicationPause(bool status)
    {
        if (status == false)
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }
    }
}
