using System;
using UnityEngine;

namespace Mercury.Helper
{
    public static class SpriteHelper
    {
        public static Vector2 GetNormalizedPivot(Sprite sprite) { throw new NotImplementedException(); }
    }
}
