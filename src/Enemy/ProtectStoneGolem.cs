using System.Collections.Generic;
using buff;
using DG.Tweening;
using plug;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The protecting stone golem: the enemies within the range of its protectParameter (the side
    /// its TagType names) carry its Buff_ProtectStoneGolem, which blocks every hit on them and
    /// sends the damage on to the golem; an enemy that leaves the range, and all of them when the
    /// golem dies or leaves, lose it. Other golems are not protected, so no hit goes round between
    /// two of them. Each hit it takes for another flashes its body in the hue shift colour.
    /// </summary>
    public class ProtectStoneGolem : InfantryEnemy
    {
        [SerializeField] private DamagerParameter protectParameter;
        [SerializeField] private Color hueShiftColor = new Color(1f, 0.55f, 0.3f);
        [SerializeField] private float hueShiftTime = 0.3f;

        private SkillCauseDamager protectCauseDamager;

        private readonly List<BaseEnemy> protectedEnemies = new List<BaseEnemy>();

        private SpriteRenderer bodySp;

        private Tween hueTween;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            protectCauseDamager = new SkillCauseDamager(protectParameter);
            bodySp = transform.Find("Body").GetComponent<SpriteRenderer>();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (!enemyDamageable.isAlive)
            {
                return;
            }
            UpdateProtect();
        }

        /// <summary>
        /// Lets go of the enemies no longer in range, then protects the new ones.
        /// </summary>
        private void UpdateProtect()
        {
            List<BaseEnemy> inRange = protectCauseDamager.FindEnemyTargets(FeetPos);
            inRange.RemoveAll(enemy => enemy is ProtectStoneGolem);
            for (int i = protectedEnemies.Count - 1; i >= 0; i--)
            {
                if (!inRange.Contains(protectedEnemies[i]))
                {
                    Unprotect(protectedEnemies[i]);
                    protectedEnemies.RemoveAt(i);
                }
            }
            foreach (var enemy in inRange)
            {
                if (protectedEnemies.Contains(enemy) || enemy.buffable.HadUnstackableBuff<Buff_ProtectStoneGolem>())
                {
                    continue;
                }
                enemy.buffable.AddUnstackableBuff<Buff_ProtectStoneGolem>(this).StartBuff();
                protectedEnemies.Add(enemy);
            }
        }

        /// <summary>
        /// Takes its buff off enemy, unless the enemy has since lost it or holds another golem's.
        /// </summary>
        private void Unprotect(BaseEnemy enemy)
        {
            var protect = enemy.buffable.GetUnstackableBuff<Buff_ProtectStoneGolem>();
            if (protect != null && protect.buffGiver == this)
            {
                protect.DestroyBuff();
            }
        }

        private void ClearProtect()
        {
            foreach (var enemy in protectedEnemies)
            {
                Unprotect(enemy);
            }
            protectedEnemies.Clear();
        }

        /// <summary>
        /// Called by the buff for each hit the golem takes for another: the body flashes in the
        /// hue shift colour and fades back to its own.
        /// </summary>
        public void ColorHueShift()
        {
            hueTween?.Kill();
            bodySp.color = hueShiftColor;
            hueTween = DOTween.To(() => bodySp.color, x => bodySp.color = x, Color.white, hueShiftTime);
        }

        public override void OnDie()
        {
            base.OnDie();
            ClearProtect();
        }

        public override void OnPushObj()
        {
            ClearProtect();
            hueTween?.Kill();
            bodySp.color = Color.white;
            base.OnPushObj();
        }
    }
}
