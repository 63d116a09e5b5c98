using UnityEngine;

/// <summary>
/// Starts each updater on its object when the scene starts, and logs how each one ended.
/// </summary>
public class UpdaterStarter : MonoBehaviour
{
    private void Start()
    {
        foreach (BaseUpdater updater in GetComponents<BaseUpdater>())
        {
            string updaterName = updater.GetType().Name;
            updater.StartUpdate(delegate(UpdateStatus status) { Debug.Log(updaterName + ": " + status); });
        }
    }
}
