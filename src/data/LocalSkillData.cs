using System;

namespace data
{
    /// <summary>
    /// One talent in the slot; locked until the player takes it.
    /// </summary>
    [Serializable]
    public class LocalSkillData
    {
        public bool isUnlock;
    }
}
