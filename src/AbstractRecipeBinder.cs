using System;
using UnityEngine;

public abstract class AbstractRecipeBinder : UnityEngine.MonoBehaviour
{
    public void PreLoadMaterial(Texture2D texture, Rect rect) { throw new NotImplementedException(); }
}
