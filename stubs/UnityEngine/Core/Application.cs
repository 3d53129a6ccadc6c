// Stand-in for UnityEngine's Application (engine not available here); values come from Stubs.Engine.AppSettings.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
        Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
        Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
        Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
        Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
        Unknown = 42, Hungarian = 18
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event Action quitting;
        public static event Action<bool> focusChanged;

        public static string persistentDataPath => Stubs.Engine.AppSettings.PersistentDataPath;
        public static string dataPath => Stubs.Engine.AppSettings.DataPath;
        public static string streamingAssetsPath => Stubs.Engine.AppSettings.StreamingAssetsPath;
        public static string version => Stubs.Engine.AppSettings.Version;
        public static string productName => Stubs.Engine.AppSettings.ProductName;
        public static string companyName => Stubs.Engine.AppSettings.CompanyName;
        public static SystemLanguage systemLanguage => Stubs.Engine.AppSettings.SystemLanguage;
        /// <summary>
        /// Always LinuxPlayer in this stub, whatever the host system, whereas Unity reports the
        /// platform it is actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isFocused { get; internal set; } = true;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        public static void Quit() => Stubs.Engine.PlayerLoop.RequestQuit();
        /// <summary>
        /// exitCode is ignored here; Unity returns it as the process exit code where the platform
        /// supports one.
        /// </summary>
        public static void Quit(int exitCode) => Stubs.Engine.PlayerLoop.RequestQuit();
        /// <summary>
        /// Empty in this stub; Unity opens the URL with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) { }

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
        internal static void RaiseQuitting() => quitting?.Invoke();

        internal static void RaiseFocus(bool focused)
        {
            isFocused = focused;
            focusChanged?.Invoke(focused);
        }
    }
}
