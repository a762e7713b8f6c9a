using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a test body as a new start of the program: the game's assemblies are loaded afresh,
    /// so their static state (the singletons) is new, as in a new process. The save folder
    /// (GAME_DATA_PATH) is the one given, so two runs on one folder are two starts of the game.
    /// </summary>
    public static class Fresh
    {
        static readonly string[] Own = { "Game", "Stubs", "Host", "Tests", "Newtonsoft.Json" };
        static bool inside;

        public static string NewDataFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// A new save folder whose slot 0 has the levels given passed and, with editor, the
        /// developer's settings file with the hotkeys on, as a developer writes it before starting.
        /// </summary>
        public static string Slot(IEnumerable<string> passed, bool editor)
        {
            string folder = NewDataFolder();
            string slot = Path.Combine(folder, "GameLocalData", "File_0");
            Directory.CreateDirectory(slot);
            File.WriteAllText(Path.Combine(slot, "LocalLevelThing.json"), "{\"localLevelDataDic\": {"
                + string.Join(", ", passed.Select(l => "\"New_Level_" + l + "\": {\"isPassed\": true}"))
                + "}, \"map_3_ExcavateCaveLevels\": [], \"map_4_FindFakeMushroomLevels\": []}");
            if (editor)
            {
                string common = Path.Combine(folder, "GameLocalData", "Common");
                Directory.CreateDirectory(common);
                File.WriteAllText(Path.Combine(common, "LocalSettingThing.json"), "{\"version\": \"1.0.0\", \"EnableEditor\": true, \"musicVolume\": 1, \"fxVolume\": 1}");
            }
            return folder;
        }

        public static void Run(Action body, string dataFolder)
        {
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataFolder);
            if (inside)
            {
                body();
                return;
            }
            MethodInfo method = body.Method;
            if (!method.IsStatic) throw new ArgumentException("Fresh.Run takes a static method");
            var context = new GameContext();
            try
            {
                Assembly tests = context.LoadFromAssemblyPath(typeof(Fresh).Assembly.Location);
                tests.GetType(typeof(Fresh).FullName).GetField(nameof(inside), BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
                MethodInfo copy = tests.GetType(method.DeclaringType.FullName)
                    .GetMethod(method.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                copy.Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            finally
            {
                context.Unload();
            }
        }

        class GameContext : AssemblyLoadContext
        {
            public GameContext() : base(true)
            {
            }

            protected override Assembly Load(AssemblyName name)
            {
                if (Array.IndexOf(Own, name.Name) < 0) return null;
                return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
            }
        }
    }
}
