/*
 * Holds four Barbarian soldier sound slots, created from the Data/Refrence menu at order 2. Each
 * field starts from a new FxAudioSourceClip on a fresh asset.
 */
using UnityEngine;
using DG.Tweening;
using other;
using TMPro;
using so;
namespace data
{
    [CreateAssetMenu(fileName = "Refrence", menuName = "Data/Refrence", order = 2)]
    public class SoldierAudioFxSo : SingletonSo<SoldierAudioFxSo>
    {
        [Header("Soldier_Barbarian")]
        public FxAudioSourceClip AtkClip = new FxAudioSourceClip();
        public FxAudioSourceClip HitClip = new FxAudioSourceClip();
        public FxAudioSourceClip DeadClip = new FxAudioSourceClip();
        public FxAudioSourceClip SkillClip = new FxAudioSourceClip();
    }
}
