using System;
using System.Collections.Generic;

namespace other
{
    /// <summary>
    /// One dance of the level 2-5 boss fight: the wave (1-based) after which the dance machine
    /// stops the fight, and the presses it asks for, in order.
    /// </summary>
    [Serializable]
    public class FightState
    {
        public int waveIndex;

        public List<DancePress> presses = new List<DancePress>();
    }
}
