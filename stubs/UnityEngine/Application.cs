// Stand-in for Unity's UnityEngine.Application (UnityEngine.CoreModule): the data folder from
// GAME_DATA_PATH (else ./GameData), the version of the game's build, and Quit ending the start's loop.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        LinuxPlayer = 13,
        WindowsEditor = 7,
        Android = 11,
        IPhonePlayer = 8
    }

    public enum SystemLanguage
    {
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        English = 10,
        Japanese = 22,
        Korean = 23,
        Unknown = 43
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event Action quitting;
        public static event Action<bool> focusChanged;

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
                path = Path.GetFullPath(path);
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/');
            }
        }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/');
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets").Replace('\\', '/');
        public static string temporaryCachePath => Path.GetTempPath().TrimEnd('/', '\\');

        /// <summary>The version of the game's build (its assembly, Game.dll).</summary>
        public static string version
        {
            get
            {
                Assembly game = null;
                foreach (Assembly a in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Application).Assembly).Assemblies)
                    if (a.GetName().Name == "Game") game = a;
                game ??= Assembly.GetEntryAssembly();
                Version v = game?.GetName().Version;
                return v == null ? "1.0" : $"{v.Major}.{v.Minor}.{v.Build}";
            }
        }

        public static string productName => "Game";
        public static string companyName => "";
        public static string identifier => "";
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static bool isMobilePlatform => false;
        public static bool isBatchMode => true;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; } = true;

        public static void Quit() => Quit(0);

        public static void Quit(int exitCode)
        {
            if (Engine.QuitRequested) return;
            Engine.Broadcast("OnApplicationQuit");
            quitting?.Invoke();
            Engine.QuitRequested = true;
        }

        /// <summary>No browser here: the address is written to the log.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void RaiseFocus(bool focus) => focusChanged?.Invoke(focus);
    }
}
