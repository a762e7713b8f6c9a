/*
 * A damage skill that receives a bullet and a shot point through SetUp. Its hit handler adds an
 * unstackable Buff_SpiderGirlRoot from the owner to the hit target's Buffable and starts it.
 */
using buff;
using data;
using game;
using hero;
using plug;
using so;
using UnityEngine;

namespace skill
{
    public class SpiderGirl_Root_Skill : Damager_Skill
    {
        BulletData web;
        private Transform shotPoint;

        public void SetUp(BulletData bullet, Transform shotPoint)
        {
            web = bullet;
            this.shotPoint = shotPoint;
        }
        protected override void SkillTakeEffect()
        {
        }

        private void OnHit(game.Bullet.Bullet bullet, Damageable damageable)
        {
            damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_SpiderGirlRoot>(AGOwner).StartBuff();
        }
    }
}
