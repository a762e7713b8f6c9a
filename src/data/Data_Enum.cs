/*
 * Settings enums with explicit numbers, a per-tower upgrade-level struct and press phases; the
 * explicit numbers keep each member's value fixed even if the lines are reordered.
 */
namespace data
{
    /// <summary>
    /// 控制帧率模式
    /// </summary>
    public enum FrameMode
    {
        Thirty = 0,
        Sixty = 1, 
        OneFourFour = 2,
        Unlimited = 3,
    }

    /// <summary>
    /// 屏幕模式
    /// </summary>
    public enum ScreenMode
    {
        FullScreen = 0,
        Windows = 1,
    }

    public enum LevelDiff
    {
        Normal = 0,
        Difficult = 1,
    }

    public enum LevelTheme
    {
        World_1 = 0,
        World_2 = 1,
        World_3 = 2,
        World_4 = 3,
        World_5 = 4
    }



    /// <summary>
    /// System.Serializable lets Unity serialize these three int levels inside other serialized
    /// objects; each level defaults to 0.
    /// </summary>
    [System.Serializable]
    public struct TowerAtkLevel
    {
        public int AtkLevel;
        public int AtkSpeedLevel;
        public int RangeLevel;
    }

    public enum PressState
    {
        NotClick,
        Down,
        Pressing,
        ShortPressed,
        LongPressed,
        Up
    }
}
