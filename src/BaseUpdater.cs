/*
 * Unity component base that starts an update and reports completion through a callback.
 */
using UnityEngine;

public abstract class BaseUpdater : MonoBehaviour, IUpdater {
	#region IUpdater
	public abstract void StartUpdate(UpdateComplete callback);
	#endregion
}
