// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the native side behind it: the activity with the TG, QQ and WeChat SDKs, answering as they do through UnitySendMessage.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string m_ClassName;

        internal AndroidJavaObject(string className) { m_ClassName = className; }

        /// <summary>
        /// Hands the call to the native side by method name.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            NativeActivity.Call(methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>
        /// UnityPlayer.currentActivity is the activity; other fields are not there.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            throw new InvalidOperationException("No static field " + fieldName + " in " + m_ClassName);
        }
    }

    /// <summary>
    /// The game's Android activity. Every call is printed; sign-in calls are answered on the main
    /// thread between frames by UnitySendMessage to the NativeCodeCallback object, with accounts
    /// derived from SystemInfo.deviceUniqueIdentifier. After a TG sign-out, the TG login at the
    /// next start waits for the player instead of signing in again.
    /// </summary>
    internal static class NativeActivity
    {
        const string Receiver = "NativeCodeCallback";
        static int s_AccountSwitches;

        internal static void Call(string method, object[] args)
        {
            string[] shown = Array.ConvertAll(args, a => a == null ? "null" : a.ToString());
            Debug.Log("native: " + method + "(" + string.Join(", ", shown) + ")");
            switch (method)
            {
                case "TGLogin":
                    // Signs in by itself unless the player signed out; then its sign-in screen waits.
                    if (File.Exists(SignedOutFile)) Debug.Log("native: TG sign-in screen (signed out), no account chosen");
                    else Answer("TGLoginCallback", "tg" + Code("tg" + s_AccountSwitches) + "," + "tgtoken" + Code("tgtoken"));
                    break;
                case "TGChangeAccount":
                    s_AccountSwitches++;
                    File.Delete(SignedOutFile);
                    Answer("TGLoginCallback", "tg" + Code("tg" + s_AccountSwitches) + "," + "tgtoken" + Code("tgtoken"));
                    break;
                case "TGLogout":
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SignedOutFile)));
                    File.WriteAllText(SignedOutFile, "");
                    Answer("TGLogoutCallback", "");
                    break;
                case "TGDidExitGame":
                    Answer("TGExitSuccess", "");
                    break;
                case "QQConnectLogin":
                    Answer("QQConnectLoginResult", "1:qq" + Code("qq") + ",qqtoken" + Code("qqtoken") + ",7776000");
                    break;
                case "QQConnectShareText":
                    Answer("QQConnectShareResult", "1");
                    break;
                case "WXLogin":
                    Answer("WXCode", "0wxcode" + Code("wx"));
                    break;
            }
        }

        /// <summary>
        /// The TG SDK keeps a sign-out on the device (here beside the PlayerPrefs file) across starts.
        /// </summary>
        static string SignedOutFile { get { return Path.Combine(PlayerPrefs.Folder ?? ".", "TGSignedOut"); } }

        /// <summary>
        /// Twelve hex digits from the device id and a salt, the same on every run.
        /// </summary>
        static string Code(string salt)
        {
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier + "/" + salt));
            return Convert.ToHexString(hash, 0, 6).ToLowerInvariant();
        }

        static void Answer(string method, string value)
        {
            PlayerLoop.Post(() => PlayerLoop.SendNative(Receiver, method, value));
        }
    }
}
