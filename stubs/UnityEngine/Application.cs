// Stand-in for Unity's UnityEngine.Application (UnityEngine.CoreModule): the data folder from
// GAME_DATA_PATH (else ./GameData), the version of the game's build, and Quit ending the start's loop.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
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

        /// <summary>
        /// Unity's dataPath is the game's data folder; in this stub it is the app's base directory.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/');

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

        public static bool isPlaying => true;

        public static void Quit() => Quit(0);

        public static void Quit(int exitCode)
        {
            // In this stub exitCode is ignored, where Unity ends the process with it as the exit
            // code.
            if (Engine.QuitRequested) return;
            Engine.Broadcast("OnApplicationQuit");
            quitting?.Invoke();
            Engine.QuitRequested = true;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void RaiseFocus(bool focus) => focusChanged?.Invoke(focus);
    }
}
