// Stand-in for the phone's touch screen and back key (not a Unity API): typed commands drive the player loop, and touches reach UI objects the way Unity's EventSystem delivers them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// A touch lands on the object it names, at that object's position (the UI canvases draw in
    /// screen pixels). A handler is looked for on the object, then on its parents, as in Unity; a
    /// CanvasGroup that does not block raycasts lets no touch reach the objects below it.
    /// </summary>
    internal static class CommandDriver
    {
        private const int c_dragFrames = 5;
        private static GameObject s_over;

        internal static GameObject ObjectUnderPointer
        {
            get { return s_over; }
        }

        internal static void Reset()
        {
            s_over = null;
        }

        /// <summary>
        /// Runs a first frame (the first scene loads) and the scene's first frame, as Unity's first
        /// frame starts and draws it, then one command a line; the end of the input quits.
        /// </summary>
        internal static void RunCommands(TextReader input, TextWriter output)
        {
            PlayerLoop.Step();
            PlayerLoop.Step();
            string line;
            while (!PlayerLoop.QuitRequested && (line = input.ReadLine()) != null)
            {
                RunCommand(line, output);
            }
            PlayerLoop.SendQuit();
        }

        internal static bool RunCommand(string line, TextWriter output)
        {
            string[] parts = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 0)
            {
                string argument = line.Trim().Substring(parts[0].Length).Trim();
                switch (parts[0])
                {
                    case "tap":
                        Tap(argument, output);
                        break;
                    case "drag":
                        Drag(parts, output);
                        break;
                    case "wait":
                        float seconds;
                        if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0f)
                        {
                            PlayerLoop.Run(seconds);
                        }
                        else
                        {
                            output.WriteLine("wait: give the seconds to wait, as in: wait 1.5");
                        }
                        break;
                    case "back":
                        Input.PressBack();
                        PlayerLoop.Step();
                        break;
                    case "pause":
                        PlayerLoop.SendToAll("OnApplicationFocus", false);
                        PlayerLoop.SendToAll("OnApplicationPause", true);
                        break;
                    case "resume":
                        PlayerLoop.SendToAll("OnApplicationPause", false);
                        PlayerLoop.SendToAll("OnApplicationFocus", true);
                        PlayerLoop.Step();
                        break;
                    case "look":
                        Look(output);
                        break;
                    case "quit":
                        PlayerLoop.SendQuit();
                        break;
                    default:
                        output.WriteLine("unknown command: " + parts[0] + " (commands: tap, drag, wait, back, pause, resume, look, quit)");
                        break;
                }
            }
            return !PlayerLoop.QuitRequested;
        }

        #region Commands

        /// <summary>
        /// A name that no object has presses the GUILayout button of that label, if the latest
        /// frame drew one: a frame with the press, and one that draws its result.
        /// </summary>
        private static void Tap(string name, TextWriter output)
        {
            if (!PlayerLoop.LiveObjects().Exists(delegate(GameObject gameObject) { return Matches(gameObject, name.Split('/')); }) && GUILayout.Press(name))
            {
                PlayerLoop.Step();
                PlayerLoop.Step();
                return;
            }
            GameObject target = Find(name, "tap", output);
            if (target != null)
            {
                Vector2 point = ScreenPoint(target);
                Touch(Touchable(target, "tap", output), point, null, point, false, output);
            }
        }

        private static void Drag(string[] parts, TextWriter output)
        {
            if (parts.Length != 3)
            {
                output.WriteLine("drag: give where from and where to (object names or screen points x,y), as in: drag Plate Customer");
                return;
            }
            GameObject from;
            GameObject to;
            Vector2 start;
            Vector2 end;
            if (Place(parts[1], output, out from, out start) && Place(parts[2], output, out to, out end))
            {
                Touch(from == null ? null : Touchable(from, "drag", output), start, to == null ? null : Touchable(to, "drag", output), end, true, output);
            }
        }

        /// <summary>
        /// One finger: first a frame without a touch (no finger lands again in the frame after it
        /// lifted), then down (one frame), for a drag a few frames of moves, then up (one frame; a drag
        /// lifts in its last move's frame, as a flicking finger does). The events follow Unity's
        /// input module: PointerDown up the hierarchy, BeginDrag on the first move, Drag on each,
        /// then PointerUp, Click (only when released on the pressed object without dragging) or
        /// Drop, EndDrag, and PointerExit as the finger lifts.
        /// </summary>
        private static void Touch(GameObject from, Vector2 start, GameObject to, Vector2 end, bool drag, TextWriter output)
        {
            PlayerLoop.Step();
            bool reachesUI = EventSystem.current != null && EventSystem.current.isActiveAndEnabled;
            if (!reachesUI)
            {
                output.WriteLine("(no EventSystem is enabled: the touch reaches no UI object)");
            }
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.position = start;
            data.pressPosition = start;
            data.eligibleForClick = true;
            Input.Press(start);
            Hover(from, data, reachesUI);
            if (reachesUI && from != null)
            {
                data.pointerPress = ExecuteHierarchy<IPointerDownHandler>(from, delegate(IPointerDownHandler handler) { handler.OnPointerDown(data); });
                if (data.pointerPress == null)
                {
                    data.pointerPress = EventHandler<IPointerClickHandler>(from);
                }
                data.rawPointerPress = from;
                // Unity's input module also sends InitializePotentialDrag to this object on press;
                // no such event is sent here.
                data.pointerDrag = EventHandler<IDragHandler>(from);
            }
            PlayerLoop.Step();
            for (int i = 1; drag && i <= c_dragFrames; i++)
            {
                float share = i / (float)c_dragFrames;
                Vector2 point = Vector2.Lerp(start, end, share);
                data.delta = point - data.position;
                data.position = point;
                Input.MoveTo(point);
                // Dragging begins on the first move whatever its distance, where Unity waits until
                // the finger passes the EventSystem's drag threshold.
                if (reachesUI && i == 1 && data.pointerDrag != null)
                {
                    Execute<IBeginDragHandler>(data.pointerDrag, delegate(IBeginDragHandler handler) { handler.OnBeginDrag(data); });
                    data.dragging = true;
                    data.eligibleForClick = false;
                    if (data.pointerPress != data.pointerDrag)
                    {
                        Execute<IPointerUpHandler>(data.pointerPress, delegate(IPointerUpHandler handler) { handler.OnPointerUp(data); });
                        data.pointerPress = null;
                    }
                }
                // Hover jumps straight from the start object to the end one here, while Unity
                // re-raycasts each frame, so objects passed over on the way would get PointerEnter
                // and PointerExit.
                if (i == c_dragFrames)
                {
                    Hover(to, data, reachesUI);
                }
                if (reachesUI && data.dragging)
                {
                    Execute<IDragHandler>(data.pointerDrag, delegate(IDragHandler handler) { handler.OnDrag(data); });
                }
                if (i < c_dragFrames)
                {
                    PlayerLoop.Step();
                }
            }
            Input.Release();
            if (reachesUI)
            {
                GameObject over = drag ? to : from;
                Execute<IPointerUpHandler>(data.pointerPress, delegate(IPointerUpHandler handler) { handler.OnPointerUp(data); });
                GameObject clickHandler = EventHandler<IPointerClickHandler>(over);
                if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                {
                    Execute<IPointerClickHandler>(clickHandler, delegate(IPointerClickHandler handler) { handler.OnPointerClick(data); });
                }
                else if (data.dragging)
                {
                    ExecuteHierarchy<IDropHandler>(over, delegate(IDropHandler handler) { handler.OnDrop(data); });
                }
                if (data.dragging)
                {
                    Execute<IEndDragHandler>(data.pointerDrag, delegate(IEndDragHandler handler) { handler.OnEndDrag(data); });
                }
            }
            data.pointerPress = null;
            data.pointerDrag = null;
            data.dragging = false;
            Hover(null, data, reachesUI);
            PlayerLoop.Step();
        }

        /// <summary>
        /// Prints the live objects not hidden from the hierarchy, indented by hierarchy, with their
        /// UI texts, their images' sprites and what takes touches, then the labels and buttons that
        /// OnGUI drew in the latest frame.
        /// </summary>
        private static void Look(TextWriter output)
        {
            foreach (Transform root in PlayerLoop.s_roots.ToArray())
            {
                LookAt(root, 0, output);
            }
            foreach (string label in GUILayout.drawnLabels)
            {
                output.WriteLine("(GUI) \"" + label + "\"");
            }
            foreach (string text in GUILayout.drawnButtons)
            {
                output.WriteLine("(GUI) " + text + " [button]");
            }
        }

        private static void LookAt(Transform transform, int depth, TextWriter output)
        {
            GameObject gameObject = transform.gameObject;
            if (!gameObject.IsLive || (gameObject.hideFlags & HideFlags.HideInHierarchy) != 0)
            {
                return;
            }
            StringBuilder line = new StringBuilder();
            line.Append(' ', depth * 2).Append(gameObject.name);
            UI.Button button = gameObject.GetComponent<UI.Button>();
            CanvasGroup group = gameObject.GetComponent<CanvasGroup>();
            if (button != null)
            {
                line.Append(button.interactable ? " [button]" : " [button, not interactable]");
            }
            else if (Handles<IPointerClickHandler>(gameObject))
            {
                line.Append(" [tap]");
            }
            if (Handles<IDragHandler>(gameObject))
            {
                line.Append(" [drag]");
            }
            if (Handles<IDropHandler>(gameObject))
            {
                line.Append(" [drop]");
            }
            if (group != null && group.enabled && !group.blocksRaycasts)
            {
                line.Append(" [takes no touch]");
            }
            UI.Image image = gameObject.GetComponent<UI.Image>();
            if (image != null && image.sprite != null)
            {
                line.Append(" <").Append(image.sprite.name).Append('>');
            }
            foreach (UI.Text text in gameObject.GetComponents<UI.Text>())
            {
                line.Append(" \"").Append((text.text ?? "").Replace("\n", "\\n")).Append('"');
            }
            output.WriteLine(line.ToString());
            foreach (Transform child in transform.m_children.ToArray())
            {
                LookAt(child, depth + 1, output);
            }
        }

        #endregion

        #region Finding objects

        /// <summary>
        /// The live object with that name; "Parent/Child" names the parents too, and "Name#2" picks
        /// the second of those so named, in the order look lists them.
        /// </summary>
        private static GameObject Find(string name, string command, TextWriter output)
        {
            int index = 0;
            int mark = name.LastIndexOf('#');
            if (mark > 0 && int.TryParse(name.Substring(mark + 1), out index))
            {
                name = name.Substring(0, mark);
            }
            string[] path = name.Split('/');
            List<GameObject> found = PlayerLoop.LiveObjects().FindAll(delegate(GameObject gameObject) { return Matches(gameObject, path); });
            if ((found.Count == 1 && index <= 1) || (index > 0 && index <= found.Count))
            {
                return found[Math.Max(index, 1) - 1];
            }
            if (found.Count == 0)
            {
                output.WriteLine(command + ": no active object is named " + name);
            }
            else
            {
                output.WriteLine(command + ": " + found.Count + " active objects are named " + name + "; name its parent too, as Parent/" + path[path.Length - 1] + ", or pick one, as " + name + "#2");
            }
            return null;
        }

        private static bool Matches(GameObject gameObject, string[] path)
        {
            Transform current = gameObject.transform;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (current == null || current.gameObject.name != path[i])
                {
                    return false;
                }
                current = current.m_parent;
            }
            return true;
        }

        /// <summary>
        /// An object name, or else a screen point "x,y".
        /// </summary>
        private static bool Place(string text, TextWriter output, out GameObject target, out Vector2 point)
        {
            target = null;
            point = default(Vector2);
            string[] coordinates = text.Split(',');
            float x;
            float y;
            if (coordinates.Length == 2
                && float.TryParse(coordinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(coordinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)
                && PlayerLoop.LiveObjects().Find(delegate(GameObject gameObject) { return gameObject.name == text; }) == null)
            {
                point = new Vector2(x, y);
                return true;
            }
            target = Find(text, "drag", output);
            if (target != null)
            {
                point = ScreenPoint(target);
            }
            return target != null;
        }

        private static GameObject Touchable(GameObject target, string command, TextWriter output)
        {
            for (Transform current = target.transform; current != null; current = current.m_parent)
            {
                CanvasGroup group = current.gameObject.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.blocksRaycasts)
                {
                    output.WriteLine(command + ": " + target.name + " takes no touch (its CanvasGroup " + current.gameObject.name + " does not block raycasts)");
                    // The touch is dropped here, whereas in Unity a graphic that does not block
                    // raycasts lets the touch go on to whatever lies behind it.
                    return null;
                }
            }
            return target;
        }

        private static Vector2 ScreenPoint(GameObject target)
        {
            return target.transform.position;
        }

        #endregion

        #region Delivering events

        /// <summary>
        /// PointerExit to the objects the finger left, from the old object up to (not including) the
        /// first parent it shares with the new one, then PointerEnter likewise.
        /// </summary>
        private static void Hover(GameObject over, PointerEventData data, bool reachesUI)
        {
            s_over = over;
            GameObject previous = data.pointerEnter;
            if (previous == over)
            {
                return;
            }
            List<GameObject> left = Chain(previous);
            List<GameObject> entered = Chain(over);
            data.pointerEnter = over;
            if (!reachesUI)
            {
                return;
            }
            foreach (GameObject gameObject in left)
            {
                if (!entered.Contains(gameObject))
                {
                    Execute<IPointerExitHandler>(gameObject, delegate(IPointerExitHandler handler) { handler.OnPointerExit(data); });
                }
            }
            foreach (GameObject gameObject in entered)
            {
                if (!left.Contains(gameObject))
                {
                    Execute<IPointerEnterHandler>(gameObject, delegate(IPointerEnterHandler handler) { handler.OnPointerEnter(data); });
                }
            }
        }

        private static List<GameObject> Chain(GameObject gameObject)
        {
            List<GameObject> chain = new List<GameObject>();
            for (Transform current = gameObject == null ? null : gameObject.transform; current != null; current = current.m_parent)
            {
                chain.Add(current.gameObject);
            }
            return chain;
        }

        private static bool Handles<T>(GameObject gameObject)
        {
            foreach (Component component in gameObject.m_components)
            {
                if (component is T && Usable(component))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Usable(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            return !component.m_destroyed && component.gameObject.IsLive && (behaviour == null || behaviour.enabled);
        }

        private static GameObject EventHandler<T>(GameObject gameObject)
        {
            for (Transform current = gameObject == null ? null : gameObject.transform; current != null; current = current.m_parent)
            {
                if (Handles<T>(current.gameObject))
                {
                    return current.gameObject;
                }
            }
            return null;
        }

        private static bool Execute<T>(GameObject gameObject, Action<T> call)
        {
            bool handled = false;
            if (gameObject == null)
            {
                return false;
            }
            foreach (Component component in gameObject.m_components.ToArray())
            {
                if (component is T && Usable(component))
                {
                    handled = true;
                    try
                    {
                        call((T)(object)component);
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                }
            }
            return handled;
        }

        private static GameObject ExecuteHierarchy<T>(GameObject gameObject, Action<T> call)
        {
            for (Transform current = gameObject == null ? null : gameObject.transform; current != null; current = current.m_parent)
            {
                if (Execute(current.gameObject, call))
                {
                    return current.gameObject;
                }
            }
            return null;
        }

        #endregion
    }
}
