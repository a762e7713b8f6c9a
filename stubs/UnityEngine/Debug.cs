// Stand-in for Unity's UnityEngine.Debug (UnityEngine.CoreModule): messages go to standard output
// and to Application.logMessageReceived; the drawing calls draw nothing.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogException(Exception exception)
        {
            Application.RaiseLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
            Console.Out.WriteLine("Exception: " + exception);
        }

        /// <summary>
        /// DrawLine and DrawRay have empty bodies in this stub. Unity draws the line in the Scene
        /// view for the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true)
        {
        }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Application.RaiseLog(text, Environment.StackTrace, type);
            switch (type)
            {
                case LogType.Log:
                    Console.Out.WriteLine(text);
                    break;
                case LogType.Warning:
                    Console.Out.WriteLine("Warning: " + text);
                    break;
                default:
                    Console.Out.WriteLine("Error: " + text);
                    break;
            }
        }
    }
}
