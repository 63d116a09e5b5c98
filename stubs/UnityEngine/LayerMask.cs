// Stand-in for the Unity engine's LayerMask: Unity's built-in layer names (no user layers are defined).
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] s_builtinLayers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_builtinLayers, layerName);
        }
    }
}
