// Stand-in for the Unity engine's AndroidJavaObject: no JVM here; calls reach a small in-memory model of the Android player activity and package manager.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        private const string Activity = "android.app.Activity";
        private const string PackageManager = "android.content.pm.PackageManager";
        private const string Intent = "android.content.Intent";

        private static readonly HashSet<string> s_installedPackages = new HashSet<string>();

        private readonly string m_className;

        internal AndroidJavaObject(string className)
        {
            m_className = className;
        }

        /// <summary>
        /// getLaunchIntentForPackage answers null for a package that is not installed, as Android does.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            if (m_className == Activity && methodName == "getPackageManager" && args.Length == 0)
            {
                return (T)(object)new AndroidJavaObject(PackageManager);
            }
            if (m_className == PackageManager && methodName == "getLaunchIntentForPackage" && args.Length == 1 && args[0] is string)
            {
                return (T)(object)(s_installedPackages.Contains((string)args[0]) ? new AndroidJavaObject(Intent) : null);
            }
            // Any other method throws InvalidOperationException here, where Unity throws
            // AndroidJavaException carrying the Java NoSuchMethodError.
            throw new InvalidOperationException("java.lang.NoSuchMethodError: " + m_className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (m_className == UnityPlayer && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject(Activity);
            }
            // Any other static field likewise throws InvalidOperationException here, not Unity's
            // AndroidJavaException.
            throw new InvalidOperationException("java.lang.NoSuchFieldError: " + m_className + "." + fieldName);
        }

        #region Stand-in extras

        public static void InstallPackage(string packageName)
        {
            s_installedPackages.Add(packageName);
        }

        public static void UninstallPackage(string packageName)
        {
            s_installedPackages.Remove(packageName);
        }

        #endregion
    }
}
