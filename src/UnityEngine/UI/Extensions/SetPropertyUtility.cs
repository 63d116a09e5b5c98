/*
 * Each helper assigns through ref only when the new value differs and returns true exactly when
 * the field changed. Callers can therefore skip redundant work such as re-layout.
 */
using System;
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    internal static class SetPropertyUtility
    {
        public static bool SetColor(ref Color currentValue, Color newValue)
        {
            // Channels are compared exactly, with no tolerance, so a change as small as one float
            // step counts as a change.
            if (currentValue.r == newValue.r && currentValue.g == newValue.g && currentValue.b == newValue.b && currentValue.a == newValue.a)
                return false;

            currentValue = newValue;
            return true;
        }

        public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
        {
            // Equals on a struct constraint may box, and it uses the type's own equality.
            if (currentValue.Equals(newValue))
                return false;

            currentValue = newValue;
            return true;
        }

        public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
        {
            // Two nulls count as equal. A null current value with a non-null new value always
            // assigns. Otherwise the current value's Equals decides.
            if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
                return false;

            currentValue = newValue;
            return true;
        }
    }
}
