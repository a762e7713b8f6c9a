// Stand-in for Unity's UnityEngine.Time (UnityEngine.CoreModule). It follows the stand-in's
// frames (Engine.RunFrames), never the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        internal static float frameTimeValue;
        internal static float fixedTimeValue;
        static float frameDelta;
        static float unscaledDelta;
        static bool inFixedStep;
        static float scale = 1f;
        static float fixedDelta = 0.02f;

        public static float time => inFixedStep ? fixedTimeValue : frameTimeValue;
        public static float deltaTime => inFixedStep ? fixedDelta : frameDelta;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime => unscaledDelta;
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get => scale;
            set => scale = value < 0 ? 0 : value;
        }

        public static float fixedDeltaTime
        {
            get => fixedDelta;
            set => fixedDelta = value <= 0 ? 0.0001f : value;
        }

        internal static void BeginFrame(float unscaled)
        {
            frameCount++;
            unscaledDelta = unscaled;
            unscaledTime += unscaled;
            realtimeSinceStartup += unscaled;
            // Unity caps deltaTime at Time.maximumDeltaTime. No cap is applied here, so a long
            // unscaled step passes through in full, multiplied by the time scale.
            frameDelta = unscaled * scale;
            frameTimeValue += frameDelta;
        }

        internal static void BeginFixedStep()
        {
            fixedTimeValue += fixedDelta;
            inFixedStep = true;
        }

        internal static void EndFixedStep() => inFixedStep = false;

        internal static void ResetClock()
        {
            frameTimeValue = fixedTimeValue = frameDelta = unscaledDelta = 0;
            unscaledTime = realtimeSinceStartup = 0;
            frameCount = 0;
            inFixedStep = false;
            scale = 1f;
            fixedDelta = 0.02f;
        }
    }
}
