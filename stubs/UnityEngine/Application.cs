// Stand-in for the Unity engine's Application: the phone's data folder, platform and language, opening URLs and quitting.
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_persistentDataPath = Path.Combine(Path.GetTempPath(), bundleIdentifier);
        private static SystemLanguage s_systemLanguage = MachineLanguage();

        public static string bundleIdentifier
        {
            get { return "com.fentaza.jfchain"; }
        }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(s_persistentDataPath);
                return s_persistentDataPath;
            }
            set { s_persistentDataPath = value; }
        }

        public static RuntimePlatform platform
        {
            // Always Android here, on whatever machine runs it; Unity reports the platform the
            // player actually runs on.
            get { return RuntimePlatform.Android; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return s_systemLanguage; }
            set { s_systemLanguage = value; }
        }

        public static string loadedLevelName
        {
            get { return SceneManagement.SceneManager.GetActiveScene().name; }
        }

        public static void OpenURL(string url)
        {
            // Only logs the URL here; Unity hands it to the device to open.
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            PlayerLoop.RequestQuit();
        }

        internal static void Reset()
        {
            s_systemLanguage = MachineLanguage();
        }

        private static SystemLanguage MachineLanguage()
        {
            switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "en":
                    return SystemLanguage.English;
                case "id":
                    return SystemLanguage.Indonesian;
                case "ja":
                    return SystemLanguage.Japanese;
                default:
                    return SystemLanguage.Unknown;
            }
        }
    }
}
