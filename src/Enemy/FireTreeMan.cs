/*
 * On finishing its death animation the tree man explodes. It deals range damage at its feet and
 * plays a hit effect, audio and a delayed shadow, before the base completion runs.
 */
using data;
using DG.Tweening;
using item;
using other;
using plug;
using UnityEngine;
using UnityEngine.Events;

namespace Enemy
{
    public class FireTreeMan : InfantryEnemy
    {
        [SerializeField] private FxAudioSourceClip deaFxAudioSourceClip;
        [SerializeField] DamagerParameter deadExplosionParameter;
        protected SkillCauseDamager deadExplosionCauseDamager;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            deadExplosionCauseDamager = new SkillCauseDamager(deadExplosionParameter);
        }

        /// <summary>
        /// Empty override, so a death without animation triggers no explosion here.
        /// </summary>
        protected override void DieWithOutAnim()
        {
            
        }

        protected override void OnDeadAnimComplete()
        {

            var pos = FeetPos;
            enemyDamager.SkillCauseRangeDamage(deadExplosionCauseDamager,pos);
            FxPlayer.PlayFx("Fx_Bullet_Pao_Level1_Hit_0", pos);
            // Scheduled on GameShowController rather than this enemy, with a 0.14-second delay
            // after the hit effect.
            GameShowController.Instance.DelayExecute(0.14f, () =>
            {
                
             item.FadeFxPlayer.RandomShadow(pos + new Vector3(0, 0.3f, 0)
                               , 0.5f, 2, 0);
            });
   
            deaFxAudioSourceClip.PlayClip();
            // Runs last, after the explosion has read FeetPos.
            base.OnDeadAnimComplete();
        }
 
   
    }
}
