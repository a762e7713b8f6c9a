/*
 * Level 0_1 audio: publishes itself as the static Instance, then runs the base sequence, which
 * loads nothing here.
 */
using other;
using UnityEngine;

namespace other
{
    public class Level_Audio_Level_0_1 : BaseLevelAudio

    {
        public static Level_Audio_Level_0_1 Instance;

        protected override void Awake() 
        {
            Instance = this;

            base.Awake();
        }

    }
}
