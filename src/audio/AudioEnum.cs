namespace audio
{
    /// <summary>
    /// Values run 0 to 4 in declaration order, so an unset AudioClipType is Normal; appending at
    /// the end keeps existing values.
    /// </summary>
    public enum AudioClipType
    {
        /// <summary>
        /// 普通音效
        /// </summary>
        Normal,
        
        /// <summary>
        /// Boss的音效
        /// </summary>
        Boss,
        
        /// <summary>
        /// 英雄
        /// </summary>
        Hero,
        
        /// <summary>
        /// 精英怪
        /// </summary>
        Egg,
        /// <summary>
        /// 背景音乐
        /// </summary>
        BGM
    }

    /// <summary>
    /// 声音类型：音效 和 音乐
    /// </summary>
    public enum SoundType 
    {
        /// <summary>
        /// 音效
        /// </summary>
        Fx,

        /// <summary>
        /// 音乐
        /// </summary>
        Music
    }
}
