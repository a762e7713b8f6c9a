using System;

namespace data
{
    /// <summary>
    /// One level in the slot. Passing it is kept for good: a later loss does not take it back.
    /// </summary>
    [Serializable]
    public class LocalLevelData
    {
        public bool isPassed;
        /// <summary>
        /// Passed at least once with the core at full health.
        /// </summary>
        public bool isMaxHpPassed;
        /// <summary>
        /// Passed at least once as its challenge.
        /// </summary>
        public bool isChallengeClear;

        public bool IsPassed => isPassed;

        public void PassedLevel(bool isMaxHp)
        {
            isPassed = true;
            if (isMaxHp)
            {
                isMaxHpPassed = true;
            }
        }
    }
}
