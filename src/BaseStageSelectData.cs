/*
 * Abstract Unity component that makes each subclass expose a readable and writable stage ID and
 * world map ID.
 */
using UnityEngine;
using UnityEngine.UI;
using Mercury.UI;
using Mercury;
using Mercury.Event;
using UnityEngine.EventSystems;

public abstract class BaseStageSelectData : MonoBehaviour
{
    public abstract string StageID
    {
        get;
        set;
    }

    public abstract string WorldMapID
    {
        get;
        set;
    }
}
