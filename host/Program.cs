using System;
using System.Globalization;
using System.IO;
using game.manager;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: does what Unity would do (build each scene's root objects, run the frames) and
    /// reads the player's typed commands, one a line, until the end of input or "quit".
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Start();
            Run(Console.In, Console.Out);
        }

        /// <summary>A fresh world: scenes registered and the first scene loading.</summary>
        public static void Start()
        {
            Engine.Reset();
            Scenes.Register();
            Scenes.BuildKept();
            SceManager.LoadScene(SceneType.GameStart);
        }

        /// <summary>Runs the typed commands of DESIGN.md: wait, press, release, mouse, click, show, quit.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                string arg = words.Length > 1 ? words[1].Trim() : "";
                switch (words[0])
                {
                    case "wait":
                        Engine.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture));
                        break;
                    case "press":
                        HostInput.Press(arg);
                        break;
                    case "release":
                        HostInput.Release(arg);
                        break;
                    case "mouse":
                        string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        HostInput.MoveMouse(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                        break;
                    case "click":
                        if (!HostInput.Click(arg)) output.WriteLine($"click: no active object at {arg}");
                        break;
                    case "show":
                        output.Write(HostView.Show());
                        break;
                    case "quit":
                        return;
                    default:
                        output.WriteLine($"unknown command: {words[0]} (wait S, press CONTROL, release CONTROL, mouse X Y, click PATH, show, quit)");
                        break;
                }
            }
        }
    }
}
