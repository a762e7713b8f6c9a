using so;

namespace data
{
    /// <summary>
    /// Single shared asset of the general sound effects: cursor and UI clicks, the player, the
    /// level result, and the map 3 and map 4 props and skills. Each field is read by name, so
    /// renaming a field loses its serialized clip.
    /// </summary>
    public class AudioFxSo : SingletonSo<AudioFxSo>
    {
        [GroupUntilNext("Ui")]
        public FxAudioSourceClip clickEmptyAudioSourceClip; // 点击空处
        public FxAudioSourceClip clickObjectAudioSourceClip; // 点击可点击物
        public FxAudioSourceClip scrollOpenFx; // 卷轴展开
        public FxAudioSourceClip TowerClickFx;
        public FxAudioSourceClip towerFormClickFx;
        public FxAudioSourceClip ChuBingIconClickFx; // 出兵图标

        [GroupUntilNext("Game")]
        public FxAudioSourceClip PlayerLandFx;
        public FxAudioSourceClip Game_WinFx;
        public FxAudioSourceClip Game_PerfectWinFx;
        public FxAudioSourceClip Game_LoseFx;
        public FxAudioSourceClip defensePointClip;
        public FxAudioSourceClip bounceClickFx;
        public FxAudioSourceClip fakeMushClickFx;

        [GroupUntilNext("Map_3")]
        public FxAudioSourceClip Map_3_WaterFlowerFx;
        public FxAudioSourceClip Map_3_DigFx;
        public FxAudioSourceClip Map_3_Ui_OpenFx;
        public FxAudioSourceClip Map_3_Ui_HideFx;
        public FxAudioSourceClip skill_IceMissile_Audio;
        public FxAudioSourceClip skill_CoinBox_Audio;
        public FxAudioSourceClip skill_Bomb_Audio;
        public FxAudioSourceClip skill_Team_Audio;
        public FxAudioSourceClip skill_Sniper_Audio;

        [GroupUntilNext("Map_4")]
        public FxAudioSourceClip Map_4_Mush_BigHead;
        public FxAudioSourceClip Map_4_Mush_BigHead_Atk;
        public FxAudioSourceClip Map_4_Mush_Ice;
        public FxAudioSourceClip Map_4_Mush_Poison;
        public FxAudioSourceClip Map_4_Mush_Poison_Atk;
        public FxAudioSourceClip Map_4_PullFx;
        public FxAudioSourceClip Map_4_Throw_Fx;
    }
}
