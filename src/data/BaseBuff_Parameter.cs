/*
 * Timing settings for a buff: loop and once flags, a duration and a frequency.
 */
using System;
using UnityEngine;

namespace data
{
    [System.Serializable]
    public class BaseBuff_Parameter
    {
        public bool isLoop;

        public bool isOnce;

        public float Duration;

        public float Frequency;

        /// <summary>
        /// Tests its argument, not the field. When it is true, Frequency becomes Duration, so
        /// Duration 5 gives Frequency 5.
        /// </summary>
        void OnceTaggle(bool isOnce)
        {
            if (isOnce)
            {
                Frequency = Duration;
            }
        }
    }
}
