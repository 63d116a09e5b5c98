using System;

public class IAPWindowView : UnityEngine.MonoBehaviour
{
    public static event Action onIAPWindowClosed;
}


public class IAPItem
{
    public string ItemID;
}
