/*
 * Holds tower sound clips as one asset derived from SingletonSo with itself as the type argument.
 * A TowerCommon run comes first, followed by runs labelled "Category/Tower". Some charging, attack
 * and skill slots are typed LoopAudioClipFx instead of FxAudioSourceClip. There are no methods.
 */
using UnityEngine;
using DG.Tweening;
using other;
using TMPro;
using so;
namespace data
{
    public class TowerAudioFxSo : SingletonSo<TowerAudioFxSo>
    {
        #region tower
        [GroupUntilNext("TowerCommon")]
        public FxAudioSourceClip PutDownTowerFx;
        public FxAudioSourceClip LeftUpTowerFx;
        public FxAudioSourceClip BuildTowerFx;
        public FxAudioSourceClip SellTowerFx;
        public LoopAudioClipFx ChargingFx;
        public FxAudioSourceClip ChargeCompleteTowerFx;
        public FxAudioSourceClip UpGradeTowerFx;

        /// <summary>
        /// The chain unlock and click slots follow a blank line but stay in the TowerCommon run.
        /// </summary>
        public FxAudioSourceClip TowerChainUnlockFx;
        public FxAudioSourceClip TowerChainClickFx;
        [GroupUntilNext("SinglePhysic/ArcherTower")]
        
         public LoopAudioClipFx Tower_Archer_SkillAudioSourceClip;
        public FxAudioSourceClip Tower_Archer_TalentAudioSourceClip;
        [GroupUntilNext("SinglePhysic/MGTower")]
         public FxAudioSourceClip Tower_MG_SkillAudioSourceClip;
        [GroupUntilNext("SinglePhysic/SniperTower")]
         public FxAudioSourceClip Tower_Sniper_SkillAudioSourceClip;
    
        [GroupUntilNext("SingleMagic/ArcaneTower")]
         public FxAudioSourceClip Tower_Arcane_SkillAudioSourceClip;
         [GroupUntilNext("SingleMagic/FoxTower")]
         public FxAudioSourceClip Tower_Fox_SkillAudioSourceClip;
         [GroupUntilNext("SingleMagic/PrismTower")]
         public FxAudioSourceClip Tower_Prism_SkillShotClip;
         public FxAudioSourceClip Tower_Prism_SkillHitClip;
        
        [GroupUntilNext("AOEPhysic/PaoDanTower")]
         public FxAudioSourceClip Tower_PaoDan_SkillAudioSourceClip;
        [GroupUntilNext("AOEPhysic/PrayTower")]
         public FxAudioSourceClip Tower_Pray_1_SkillAudioSourceClip;
         public FxAudioSourceClip Tower_Pray_2_SkillAudioSourceClip;
         public FxAudioSourceClip Tower_Pray_3_SkillAudioSourceClip;
         public FxAudioSourceClip Tower_Pray_Summon_FxClip;
        [GroupUntilNext("AOEPhysic/SpikeTower")]
         public LoopAudioClipFx Tower_Spike_AttackAudioSourceClip;
         public FxAudioSourceClip Tower_Spike_SkillAudioSourceClip;
        [GroupUntilNext("AOEMagic/MedusaTower")]
         public FxAudioSourceClip Tower_Medusa_SkillAudioSourceClip;
        [GroupUntilNext("AOEMagic/PyroblastTower")]
         public FxAudioSourceClip Tower_Pyroblast_SkillAudioSourceClip;
        [GroupUntilNext("AOEMagic/TombStoneTower")]
         public LoopAudioClipFx Tower_TombStone_AttackAudioSourceClip;
         public FxAudioSourceClip Tower_TombStone_SkillAudioSourceClip;

        /// <summary>
        /// The Soldier category label closes the list, and only Snake has a slot under it.
        /// </summary>
        [GroupUntilNext("Soldier/SnakeSoldier")]
         public FxAudioSourceClip Tower_Snake_SkillAudioSourceClip;
        #endregion
        

    }

}
