using System;

public class LoadingUI : UnityEngine.MonoBehaviour
{
    public static event Action ExitLoadingAnimationFinished;
    public static event Action StartLoadingAnimationFinished;
}
