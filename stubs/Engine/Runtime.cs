// Stand-in for the Unity engine: Time, Application, Screen, SystemInfo, Debug, scenes and the joystick axes, enough for the game's scripts to run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Game time, advanced by the player loop's frames.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }
        internal static float time;
        internal static int frameCount;

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt;
            time += dt;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        /// <summary>
        /// The game's data folder; streaming assets are read from its StreamingAssets folder. The
        /// start sets it.
        /// </summary>
        public static string dataPath = Directory.GetCurrentDirectory();

        public static bool genuine { get { return true; } }

        public static int targetFrameRate = -1;

        /// <summary>
        /// Set by the player loop's "offline on|off".
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Saves PlayerPrefs and asks the player loop to stop.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            PlayerLoop.QuitRequested = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1334;
        public static int height = 750;
        public static int sleepTimeout;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The device id the sign-in answers are derived from; the start sets it.
        /// </summary>
        public static string deviceUniqueIdentifier = "device-0001";
    }

    public static class TouchScreenKeyboard
    {
        public static bool isSupported { get { return true; } }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true, progress = 1 };
        }
    }

    /// <summary>
    /// Log lines go to standard output (or the player loop's output), one line each.
    /// </summary>
    public static class Debug
    {
        static readonly object s_Lock = new object();
        internal static TextWriter Writer = Console.Out;
        internal static StringBuilder Capture;

        internal static void Write(string line)
        {
            lock (s_Lock)
            {
                if (Capture != null) Capture.AppendLine(line);
                else
                {
                    Writer.WriteLine(line);
                    Writer.Flush();
                }
            }
        }

        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception exception) { Write("Exception: " + exception); }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        static string s_Pending;
        static AsyncOperation s_PendingOperation;

        /// <summary>
        /// Stand-in API for the start: the builder makes the scene's objects, as loading the scene
        /// file would. Their Awake and OnEnable run when the builder returns.
        /// </summary>
        public static void Register(string name, Action build)
        {
            s_Builders[name] = build;
        }

        /// <summary>
        /// Destroys the scene's roots but the ones kept by DontDestroyOnLoad, then builds the
        /// named scene.
        /// </summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!s_Builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered");
                return;
            }
            foreach (GameObject root in Scene.Roots.ToArray())
                if (!root.m_KeepOnLoad) Life.DestroyNow(root);
            Life.All.RemoveAll(b => b.m_Destroyed);
            Life.Deferred++;
            try
            {
                build();
            }
            finally
            {
                Life.Deferred--;
            }
            foreach (GameObject root in Scene.Roots.ToArray()) Life.Refresh(root);
        }

        /// <summary>
        /// The load happens at the start of the next frame; the operation is then done.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            s_Pending = name;
            s_PendingOperation = new AsyncOperation();
            return s_PendingOperation;
        }

        internal static void LoadPending()
        {
            if (s_Pending == null) return;
            string name = s_Pending;
            AsyncOperation operation = s_PendingOperation;
            s_Pending = null;
            LoadScene(name);
            operation.progress = 1;
            operation.isDone = true;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static float Horizontal;
        internal static float Vertical;

        /// <summary>
        /// The joystick axes "Horizontal" and "Vertical", set by the player loop's "axis" command.
        /// </summary>
        public static float GetAxis(string name)
        {
            if (name == "Horizontal") return Horizontal;
            if (name == "Vertical") return Vertical;
            return 0;
        }
    }
}
