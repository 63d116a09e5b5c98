using System;
using UnityEngine;

public class Photographer
{
    public Photographer(int width, int height) { throw new NotImplementedException(); }
    public bool hasCaptured { get { throw new NotImplementedException(); } }
    public Texture2D Photo { get { throw new NotImplementedException(); } }
    public void Capture(Transform target, Vector2 offset, Action<Texture2D> callback) { throw new NotImplementedException(); }
}
