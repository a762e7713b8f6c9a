using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// The player at the keyboard: starts the game through host/'s code and types commands,
    /// returning what the start printed (the "show" output and the game's log).
    /// </summary>
    public static class Play
    {
        public static void Start() => Host.Program.Start();

        public static string Type(string commands)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Host.Program.Run(new StringReader(commands), output);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
