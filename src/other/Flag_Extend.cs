using System;

namespace other
{
    /// <summary>
    /// Tests and changes on [Flags] enums such as TileMapType, whose members are single bits.
    /// </summary>
    public static class Flag_Extend
    {
        /// <summary>
        /// True when value holds every bit of flag (so always true for a flag of 0).
        /// </summary>
        public static bool HadFlag<T>(T value, T flag) where T : struct, Enum
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// Sets the bits of flag in value, keeping the others.
        /// </summary>
        public static void AddFlag<T>(ref T value, T flag) where T : struct, Enum
        {
            value = (T)Enum.ToObject(typeof(T), Convert.ToInt64(value) | Convert.ToInt64(flag));
        }

        /// <summary>
        /// Clears the bits of flag in value, keeping the others.
        /// </summary>
        public static void RemoveFlag<T>(ref T value, T flag) where T : struct, Enum
        {
            value = (T)Enum.ToObject(typeof(T), Convert.ToInt64(value) & ~Convert.ToInt64(flag));
        }
    }
}
