// Stand-in for the Unity engine: WWW and WWWForm, blank textures, sprites and sounds, renderers, Animator, Camera, PlayerPrefs and JsonUtility, enough for the game's scripts to run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Reads local files at once and fetches http(s) URLs in the background. When the
    /// GAME_WEB_FORWARD environment variable holds "host:port", a request for an outside host is
    /// sent to http://host:port/original-host/path?query instead.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        static int s_InFlight;

        /// <summary>
        /// For frames in fixed steps: waits (10 s at most) until no fetch is on its way.
        /// </summary>
        internal static void WaitForFetches()
        {
            SpinWait.SpinUntil(() => Volatile.Read(ref s_InFlight) == 0, 10000);
        }

        byte[] m_Bytes;
        Texture2D m_Texture;

        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }

        public WWW(string url)
        {
            this.url = url ?? "";
            if (this.url.StartsWith("http://") || this.url.StartsWith("https://")) Fetch();
            else ReadFile();
        }

        /// <summary>
        /// file://path, or the APK form jar:file://dataPath!/assets/name, which is
        /// dataPath/StreamingAssets/name.
        /// </summary>
        void ReadFile()
        {
            string path = null;
            if (url.StartsWith("jar:file://") && url.Contains("!/assets/"))
            {
                int bang = url.IndexOf("!/assets/");
                path = url.Substring(11, bang - 11) + "/StreamingAssets/" + url.Substring(bang + 9);
            }
            else if (url.StartsWith("file://"))
            {
                path = url.Substring(7);
            }
            if (path == null) error = "Unsupported URL: " + url;
            else if (!File.Exists(path)) error = "Couldn't open file " + path;
            else m_Bytes = File.ReadAllBytes(path);
            isDone = true;
        }

        void Fetch()
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                error = "Malformed URL: " + url;
                isDone = true;
                return;
            }
            string forward = Environment.GetEnvironmentVariable("GAME_WEB_FORWARD");
            if (!string.IsNullOrEmpty(forward) && uri.Host != "127.0.0.1" && uri.Host != "localhost")
                uri = new Uri("http://" + forward + "/" + uri.Host + uri.PathAndQuery);
            Interlocked.Increment(ref s_InFlight);
            Task.Run(async () =>
            {
                byte[] bytes = null;
                string failure = null;
                try
                {
                    using (HttpResponseMessage response = await s_Http.GetAsync(uri))
                    {
                        bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    failure = e.Message;
                }
                PlayerLoop.Post(() =>
                {
                    m_Bytes = bytes;
                    error = failure;
                    isDone = true;
                });
                Interlocked.Decrement(ref s_InFlight);
            });
        }

        byte[] bytes { get { return m_Bytes ?? new byte[0]; } }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        string FileName { get { return Path.GetFileName(url.Split('?')[0]); } }

        /// <summary>
        /// A blank texture with the PNG's width and height (8 by 8 when the bytes are no PNG).
        /// </summary>
        public Texture2D texture
        {
            get
            {
                if (m_Texture != null) return m_Texture;
                byte[] b = bytes;
                bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                m_Texture = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
                m_Texture.name = FileName;
                return m_Texture;
            }
        }

        static int BigEndian(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }

        /// <summary>
        /// A blank clip named after the file: no sound is played here.
        /// </summary>
        public AudioClip audioClip { get { return new AudioClip(FileName); } }
    }

    /// <summary>
    /// Form fields for a POST: url-encoded, or multipart once binary data is added.
    /// </summary>
    public class WWWForm
    {
        readonly List<string[]> m_Fields = new List<string[]>();
        readonly List<object[]> m_Files = new List<object[]>();
        readonly string m_Boundary = "----WWWForm" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }

        public void AddField(string fieldName, string value, Encoding e)
        {
            m_Fields.Add(new[] { fieldName, value ?? "" });
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Files.Add(new object[] { fieldName, contents, fileName, mimeType });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = m_Files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=" + m_Boundary;
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                if (m_Files.Count == 0)
                {
                    List<string> pairs = m_Fields.ConvertAll(f => Uri.EscapeDataString(f[0]) + "=" + Uri.EscapeDataString(f[1]));
                    return Encoding.UTF8.GetBytes(string.Join("&", pairs));
                }
                MemoryStream body = new MemoryStream();
                Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
                foreach (string[] f in m_Fields)
                    write("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f[0] + "\"\r\n\r\n" + f[1] + "\r\n");
                foreach (object[] f in m_Files)
                {
                    write("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f[0] + "\"; filename=\"" + f[2] + "\"\r\nContent-Type: " + f[3] + "\r\n\r\n");
                    byte[] contents = (byte[])f[1];
                    body.Write(contents, 0, contents.Length);
                    write("\r\n");
                }
                write("--" + m_Boundary + "--\r\n");
                return body.ToArray();
            }
        }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        internal Texture2D texture;
        internal Rect rect;
        public float pixelsPerUnit { get; private set; }

        public Sprite() { pixelsPerUnit = 100; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.name = texture.name;
            return sprite;
        }
    }

    public class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }

        /// <summary>
        /// A blank clip, as the start sets one for a scene's sound field; no samples are kept.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return new AudioClip(name); }
    }

    /// <summary>
    /// Keeps what plays; no sound is made.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    /// <summary>
    /// A clip with no curves here, so its length is 0; it keeps the events added to it.
    /// </summary>
    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public float length { get { return 0; } }

        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }

    /// <summary>
    /// Keeps the state played and the bool parameters; nothing is animated.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        internal string m_State;

        public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName; }

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
    }

    public class Material : Object
    {
        public Vector2 mainTextureScale = new Vector2(1, 1);
    }

    public class Renderer : Component
    {
        Material m_Material;

        public Material material
        {
            get { return m_Material ?? (m_Material = new Material()); }
        }

        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first enabled camera on an active object.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Behaviour b in Life.All)
                    if (b is Camera && b.m_Live) return (Camera)b;
                return null;
            }
        }
    }

    /// <summary>
    /// Kept in memory and written to PlayerPrefs.json in Folder by Save and when the program quits.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string s_Folder;

        /// <summary>
        /// Stand-in API for the start: the folder of the prefs file, read on first use.
        /// </summary>
        public static string Folder
        {
            get { return s_Folder; }
            set { s_Folder = value; s_Values = null; }
        }

        static string FilePath { get { return Path.Combine(s_Folder, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, string>();
                if (s_Folder != null && File.Exists(FilePath))
                    s_Values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
                return s_Values;
            }
        }

        // Each value is kept with its kind in front: i:, f: or s:.
        static string Get(string key, string kind)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith(kind) ? v.Substring(2) : null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void SetInt(string key, int value) { Values[key] = "i:" + value; }
        public static void SetFloat(string key, float value) { Values[key] = "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = "s:" + value; }

        public static int GetInt(string key) { string v = Get(key, "i:"); return v == null ? 0 : int.Parse(v); }
        public static float GetFloat(string key) { string v = Get(key, "f:"); return v == null ? 0 : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return Get(key, "s:") ?? ""; }

        public static void Save()
        {
            if (s_Folder == null || s_Values == null) return;
            Directory.CreateDirectory(s_Folder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
        }
    }

    /// <summary>
    /// Maps public fields to JSON and back.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_Options); }

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), s_Options); }
    }
}
