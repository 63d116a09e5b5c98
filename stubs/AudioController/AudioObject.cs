using System;

public class AudioObject : UnityEngine.MonoBehaviour
{
    public void FadeOut(float fadeOutLength) { throw new NotImplementedException(); }
}
