/*
 * Keeps a list of modifiers and sets Time.timeScale to their product after every change. Callers
 * keep the object that ForceStop returns and undo the stop by passing it to Remove.
 */
using System.Collections.Generic;
using Mercury.StatSystem;
using UnityEngine;

namespace Mercury.Helper
{
    /// <summary>
    /// Time.timeScale is the product of the standing modifiers.
    /// </summary>
    public static class TimeManager
    {
        private static List<BaseModifier> s_modifiers = new List<BaseModifier>();

        public static BaseModifier ForceStop(bool stop)
        {
            // A stop adds a factor of 0, which holds the scale at 0 until it is removed.
            // ForceStop(false) adds a factor of 1 and so changes nothing.
            BaseModifier modifier = new BaseModifier(stop ? 0f : 1f);
            s_modifiers.Add(modifier);
            Apply();
            return modifier;
        }

        public static void Remove(BaseModifier modifier)
        {
            s_modifiers.Remove(modifier);
            Apply();
        }

        public static void Reset()
        {
            s_modifiers.Clear();
            Apply();
        }

        private static void Apply()
        {
            float scale = 1f;
            foreach (BaseModifier modifier in s_modifiers)
            {
                scale *= modifier.Value;
            }
            Time.timeScale = scale;
        }
    }
}
