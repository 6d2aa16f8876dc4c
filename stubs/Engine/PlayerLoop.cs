// Stand-in for the Unity engine's player loop: runs frames (in real time for a person, in fixed steps for tests) and, between them, the commands that stand in for touches, the joystick and the device.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    /// <summary>
    /// Frame(dt) runs one frame; Run reads commands between frames; Execute runs one command and
    /// returns what it printed. Commands: show [path], click path, press path, release path,
    /// drag path dx [dy], type path text, pick path index, axis h v, native method arg,
    /// offline on|off, wait seconds, quit. Paths are names from a scene root, e.g.
    /// Canvas/PanelStart(Clone)/rank.
    /// </summary>
    public class PlayerLoop
    {
        static readonly ConcurrentQueue<Action> s_MainThread = new ConcurrentQueue<Action>();

        /// <summary>
        /// Set by Application.Quit and the quit command; a test that quit the game clears it.
        /// </summary>
        public static bool QuitRequested { get; set; }

        bool m_RealTime;

        /// <summary>
        /// Queues work for the main thread, between frames.
        /// </summary>
        internal static void Post(Action action) { s_MainThread.Enqueue(action); }

        static float FrameTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }

        /// <summary>
        /// One frame: a pending scene load, Start for newly enabled behaviours, Update, the
        /// coroutines, LateUpdate, the main-thread queue (web answers, native callbacks), then the
        /// objects destroyed during the frame.
        /// </summary>
        public void Frame(float dt)
        {
            Time.Advance(dt);
            SceneManager.LoadPending();
            Life.StartAndUpdate();
            Life.StepCoroutines();
            Life.LateUpdate();
            Action action;
            while (s_MainThread.TryDequeue(out action)) Life.Call(action);
            Life.DestroyPending();
        }

        /// <summary>
        /// Runs until quit or the end of input. In real time, frames run at
        /// Application.targetFrameRate (30 when unset) while commands are read on a background
        /// thread; otherwise each command is followed by one fixed step.
        /// </summary>
        public void Run(TextReader input, TextWriter output, bool realTime)
        {
            m_RealTime = realTime;
            Debug.Writer = output;
            if (!realTime)
            {
                string line;
                while (!QuitRequested && (line = input.ReadLine()) != null)
                {
                    output.Write(Execute(line));
                    output.Flush();
                    if (!QuitRequested) FixedStep();
                }
            }
            else
            {
                BlockingCollection<string> lines = new BlockingCollection<string>();
                Thread reader = new Thread(() =>
                {
                    string line;
                    while ((line = input.ReadLine()) != null) lines.Add(line);
                    lines.CompleteAdding();
                });
                reader.IsBackground = true;
                reader.Start();
                Stopwatch clock = Stopwatch.StartNew();
                double next = 0;
                while (!QuitRequested && !lines.IsCompleted)
                {
                    string line;
                    while (!QuitRequested && lines.TryTake(out line))
                    {
                        output.Write(Execute(line));
                        output.Flush();
                    }
                    if (QuitRequested) break;
                    next = Tick(clock, next);
                }
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// A frame in fixed steps. The server and web answers still come in real time, so the
        /// frame first waits for web fetches on their way, and then leaves 1 ms to the sockets.
        /// </summary>
        void FixedStep()
        {
            WWW.WaitForFetches();
            Frame(FrameTime);
            Thread.Sleep(1);
        }

        /// <summary>
        /// Runs one frame and sleeps until the next frame is due.
        /// </summary>
        double Tick(Stopwatch clock, double next)
        {
            Frame(FrameTime);
            next += FrameTime;
            double wait = next - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            else next = clock.Elapsed.TotalSeconds;
            return next;
        }

        /// <summary>
        /// Runs one command and returns what it printed, log lines included. A bad command or
        /// path gives an error line.
        /// </summary>
        public string Execute(string commandLine)
        {
            StringBuilder printed = new StringBuilder();
            Debug.Capture = printed;
            try
            {
                string[] words = (commandLine ?? "").Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0) Command(words, printed);
            }
            catch (Exception e)
            {
                printed.AppendLine("error: " + e.Message);
            }
            finally
            {
                Debug.Capture = null;
            }
            return printed.ToString();
        }

        void Command(string[] words, StringBuilder printed)
        {
            string verb = words[0];
            string arg = words.Length > 1 ? words[1] : null;
            string rest = words.Length > 2 ? words[2] : null;
            switch (verb)
            {
                case "show":
                    if (arg == null)
                    {
                        foreach (GameObject root in Scene.Roots.ToArray()) Show(root.transform, 0, printed);
                    }
                    else
                    {
                        GameObject go = Target(arg, printed);
                        if (go != null) Show(go.transform, 0, printed);
                    }
                    break;
                case "click":
                    Pointer<IPointerClickHandler>(arg, printed, (h, e) => h.OnPointerClick(e), true);
                    break;
                case "press":
                    Pointer<IPointerDownHandler>(arg, printed, (h, e) => h.OnPointerDown(e), false);
                    break;
                case "release":
                    Pointer<IPointerUpHandler>(arg, printed, (h, e) => h.OnPointerUp(e), false);
                    break;
                case "drag":
                    Drag(arg, rest, printed);
                    break;
                case "type":
                    {
                        InputField field = Widget<InputField>(arg, printed);
                        if (field == null) break;
                        field.text = rest ?? "";
                        field.wasCanceled = false;
                        field.m_Focused = false;
                        field.onEndEdit.Invoke(field.text);
                    }
                    break;
                case "pick":
                    {
                        Dropdown dropdown = Widget<Dropdown>(arg, printed);
                        if (dropdown != null) dropdown.value = int.Parse(rest, CultureInfo.InvariantCulture);
                    }
                    break;
                case "axis":
                    CrossPlatformInputManager.Horizontal = float.Parse(arg, CultureInfo.InvariantCulture);
                    CrossPlatformInputManager.Vertical = float.Parse(rest, CultureInfo.InvariantCulture);
                    break;
                case "native":
                    SendNative("NativeCodeCallback", arg, rest ?? "");
                    break;
                case "offline":
                    Application.internetReachability = arg == "on" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                    break;
                case "wait":
                    Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    printed.AppendLine("error: unknown command " + verb);
                    break;
            }
        }

        /// <summary>
        /// Runs frames for the given game time: in real time at the frame rate, else at once.
        /// </summary>
        void Wait(float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / FrameTime);
            Stopwatch clock = Stopwatch.StartNew();
            double next = 0;
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                if (m_RealTime) next = Tick(clock, next);
                else FixedStep();
            }
        }

        /// <summary>
        /// UnitySendMessage: calls the method with the string on every component of the active
        /// object of that name that has it.
        /// </summary>
        internal static void SendNative(string objectName, string method, string value)
        {
            GameObject go = Scene.FindActive(objectName);
            if (go == null)
            {
                Debug.LogError("UnitySendMessage: object " + objectName + " not found");
                return;
            }
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (Life.Method(c.GetType(), method) == null) continue;
                received = true;
                Life.Send(c, method, value);
            }
            if (!received) Debug.LogError("UnitySendMessage: " + objectName + " has no method " + method);
        }

        static GameObject Target(string path, StringBuilder printed)
        {
            GameObject go = path == null ? null : Scene.FindPath(path);
            if (go == null) printed.AppendLine("error: no object " + path);
            else if (!go.activeInHierarchy)
            {
                printed.AppendLine("error: " + path + " is not active");
                return null;
            }
            return go;
        }

        static T Widget<T>(string path, StringBuilder printed) where T : Component
        {
            GameObject go = Target(path, printed);
            if (go == null) return null;
            foreach (Component c in go.m_Components)
                if (c is T) return (T)c;
            printed.AppendLine("error: no " + typeof(T).Name + " on " + path);
            return null;
        }

        /// <summary>
        /// Sends a pointer event to the first object, from the target up, that handles it. For a
        /// click, a Button there is clicked and a Toggle flipped (one on in a group stays on),
        /// when interactable.
        /// </summary>
        static void Pointer<T>(string path, StringBuilder printed, Action<T, PointerEventData> send, bool click)
        {
            GameObject go = Target(path, printed);
            if (go == null) return;
            PointerEventData data = new PointerEventData();
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                List<Component> handlers = t.gameObject.m_Components.FindAll(c => c is T || (click && (c is Button || c is Toggle)));
                if (handlers.Count == 0) continue;
                foreach (Component c in handlers)
                {
                    if (c is Behaviour && !((Behaviour)c).isActiveAndEnabled) continue;
                    Button button = c as Button;
                    Toggle toggle = c as Toggle;
                    if (button != null && button.interactable) Life.Call(() => button.onClick.Invoke());
                    if (toggle != null && toggle.interactable && !(toggle.isOn && toggle.group != null)) Life.Call(() => toggle.isOn = !toggle.isOn);
                    if (c is T) Life.Call(() => send((T)(object)c, data));
                }
                return;
            }
            printed.AppendLine("error: nothing at " + path + " handles it");
        }

        /// <summary>
        /// Begin drag, one drag by (dx, dy), end drag, on the first object from the target up
        /// that handles dragging.
        /// </summary>
        static void Drag(string path, string delta, StringBuilder printed)
        {
            GameObject go = Target(path, printed);
            if (go == null) return;
            string[] parts = (delta ?? "0").Split(' ');
            PointerEventData data = new PointerEventData();
            data.delta = new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 0);
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                List<Component> handlers = t.gameObject.m_Components.FindAll(c => c is IBeginDragHandler || c is IDragHandler || c is IEndDragHandler);
                if (handlers.Count == 0) continue;
                foreach (Component c in handlers) if (c is IBeginDragHandler) Life.Call(() => ((IBeginDragHandler)c).OnBeginDrag(data));
                foreach (Component c in handlers) if (c is IDragHandler) Life.Call(() => ((IDragHandler)c).OnDrag(data));
                foreach (Component c in handlers) if (c is IEndDragHandler) Life.Call(() => ((IEndDragHandler)c).OnEndDrag(data));
                return;
            }
            printed.AppendLine("error: nothing at " + path + " handles dragging");
        }

        static readonly Regex s_RichText = new Regex("</?(color|b|i|size)(=[^>]*)?>");

        /// <summary>
        /// Prints the active objects as an indented tree with what their widgets hold. A run of
        /// more than three siblings with one name shows the first and a count.
        /// </summary>
        static void Show(Transform t, int depth, StringBuilder printed)
        {
            if (!t.gameObject.activeSelf) return;
            StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
            foreach (Component c in t.gameObject.m_Components)
            {
                if (c is Text) line.Append(" \"").Append(s_RichText.Replace(((Text)c).text, "")).Append('"');
                if (c is InputField) line.Append(" input=\"").Append(((InputField)c).text).Append('"');
                if (c is Toggle) line.Append(((Toggle)c).isOn ? " [on]" : " [off]");
                if (c is Button) line.Append(" [button]");
                if (c is Image && ((Image)c).fillAmount < 1) line.Append(" fill=").Append(((Image)c).fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                if (c is Image && ((Image)c).sprite != null) line.Append(" image=").Append(((Image)c).sprite.name);
                if (c is Dropdown)
                {
                    Dropdown d = (Dropdown)c;
                    line.Append(" pick=").Append(d.value);
                    if (d.value < d.options.Count) line.Append(" \"").Append(d.options[d.value].text).Append('"');
                }
                if (c is Scrollbar) line.Append(" value=").Append(((Scrollbar)c).value.ToString("0.00", CultureInfo.InvariantCulture));
                if (c is Selectable && !((Selectable)c).interactable) line.Append(" (not interactable)");
            }
            printed.AppendLine(line.ToString());
            List<Transform> children = t.m_Children.FindAll(c => c.gameObject.activeSelf);
            for (int i = 0; i < children.Count; i++)
            {
                int same = 1;
                while (i + same < children.Count && children[i + same].name == children[i].name) same++;
                Show(children[i], depth + 1, printed);
                if (same > 3)
                {
                    printed.Append(new string(' ', (depth + 1) * 2)).AppendLine("... " + (same - 1) + " more " + children[i].name);
                    i += same - 1;
                }
            }
        }
    }
}
