// Stand-in for the Unity engine's GUILayout (immediate-mode GUI): nothing is painted; what OnGUI draws in a frame is recorded, so the command driver can show labels and press buttons by their text.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUILayout
    {
        private static readonly List<string> s_labels = new List<string>();
        private static readonly List<string> s_buttons = new List<string>();
        private static int s_frame = -1;
        private static readonly List<string> s_presses = new List<string>();
        private static int s_pressFrame;

        /// <summary>
        /// True in the OnGUI call that follows a Press of this button's text.
        /// </summary>
        public static bool Button(string text)
        {
            BeginDraw();
            s_buttons.Add(text);
            return s_presses.Remove(text);
        }

        public static void Label(string text)
        {
            BeginDraw();
            s_labels.Add(text);
        }

        public static void Space(float pixels)
        {
            BeginDraw();
        }

        #region Stand-in extras

        public static List<string> drawnLabels
        {
            get { return IsCurrent() ? new List<string>(s_labels) : new List<string>(); }
        }

        public static List<string> drawnButtons
        {
            get { return IsCurrent() ? new List<string>(s_buttons) : new List<string>(); }
        }

        /// <summary>
        /// Presses the button in the next frame's OnGUI; false when the latest frame drew none.
        /// </summary>
        public static bool Press(string text)
        {
            if (!drawnButtons.Contains(text))
            {
                return false;
            }
            s_presses.Add(text);
            s_pressFrame = Time.frameCount;
            return true;
        }

        internal static void Reset()
        {
            s_frame = -1;
            s_labels.Clear();
            s_buttons.Clear();
            s_presses.Clear();
        }

        #endregion

        private static bool IsCurrent()
        {
            return s_frame == Time.frameCount;
        }

        private static void BeginDraw()
        {
            int frame = Time.frameCount;
            if (frame == s_frame)
            {
                return;
            }
            s_frame = frame;
            s_labels.Clear();
            s_buttons.Clear();
            if (frame > s_pressFrame + 1)
            {
                s_presses.Clear();
            }
        }
    }
}
