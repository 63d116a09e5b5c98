// Stand-in for the Unity engine's Input: the touch screen and back key as the command driver works them (one finger, seen as mouse button 0 and touch 0).
namespace UnityEngine
{
    /// <summary>
    /// Down, Up and the back key last one frame; a touch goes Began, Moved/Stationary, Ended.
    /// </summary>
    public static class Input
    {
        private static Vector2 s_position;
        private static bool s_held;
        private static bool s_down;
        private static bool s_touching;
        private static TouchPhase s_phase;
        private static bool s_escapeDown;

        public static Vector3 mousePosition
        {
            get { return s_position; }
        }

        /// <summary>
        /// Only button 0 can read as held; every other button gives false in this stub, unlike
        /// Unity, which reports each real mouse button.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_down;
        }

        public static Touch[] touches
        {
            get { return s_touching ? new Touch[] { GetTouch(0) } : new Touch[0]; }
        }

        public static Touch GetTouch(int index)
        {
            if (!s_touching || index != 0)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            Touch touch = new Touch();
            touch.m_position = s_position;
            touch.m_phase = s_phase;
            return touch;
        }

        /// <summary>
        /// Only Escape can read as pressed; any other key gives false in this stub, while Unity
        /// reports every key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && s_escapeDown;
        }

        internal static void Press(Vector2 position)
        {
            s_position = position;
            s_held = true;
            s_down = true;
            s_touching = true;
            s_phase = TouchPhase.Began;
        }

        internal static void MoveTo(Vector2 position)
        {
            s_position = position;
            s_phase = TouchPhase.Moved;
        }

        internal static void Release()
        {
            s_held = false;
            s_phase = TouchPhase.Ended;
        }

        internal static void PressBack()
        {
            s_escapeDown = true;
        }

        internal static void EndFrame()
        {
            s_down = false;
            s_escapeDown = false;
            if (s_phase == TouchPhase.Ended)
            {
                s_touching = false;
            }
            else if (s_touching)
            {
                s_phase = TouchPhase.Stationary;
            }
        }

        internal static void Reset()
        {
            s_position = default(Vector2);
            s_held = false;
            s_touching = false;
            EndFrame();
        }
    }
}
