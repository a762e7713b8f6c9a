using buff;
using data;
using game;
using game.Bullet;
using other;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 炎爆塔: lobs fireballs (Tower_Parabola_Damager) that burst on the target's place; with the
    /// magic talent 1_1 every enemy a fireball hits starts to burn (a stack of
    /// Buff_Pyroblast_Burning). Its skill, unlocked at max level, runs through SkillEnter, Skill and
    /// SkillExit: entering marks the point of the path the target stands on, and in the Skill loop
    /// meteoriteCount meteorites (meteoriteBullet, the skill's numbers) fall within meteoriteSpread
    /// of it, meteoriteInterval seconds apart; then it rests skillCd seconds.
    /// </summary>
    public class Pyroblast_Tower : BaseTower, ISpecific_Tower, MagicAoeTower
    {
        /// <summary>
        /// Null on the final tier, where NextCoin then throws.
        /// </summary>
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;

        /// <summary>
        /// The form the player chose in the tower panel, kept on the chain's last tower
        /// ("Tower_X_Level2").
        /// </summary>
        public int form { get; private set; }

        [SerializeField] private float skillCd = 20f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private BulletData meteoriteBullet;
        [SerializeField] private int meteoriteCount = 6;
        [SerializeField] private float meteoriteInterval = 0.3f;
        [SerializeField] private float meteoriteSpread = 1.5f;

        private SkillCauseDamager skillCauseDamager;
        private Magic_Tower_Talent_1_1 talent_1_1;
        private float skillReadyTime;
        private Vector3 skillPos;

        public override bool isSkillCanUse => base.isSkillCanUse && Time.time >= skillReadyTime;

        /// <summary>
        /// True during any of the three skill states, so no attack starts mid-skill.
        /// </summary>
        private bool isInSkill => towerState is TowerState.SkillEnter or TowerState.Skill or TowerState.SkillExit;

        protected override void TowerAnimInit()
        {
            animator = new Pyroblast_Tower_AnimController(this);
        }

        protected override void DamagerInit()
        {
            form = LocalTowerDataDic.TowerFormType(data.Name);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Parabola_Damager(realize, this);
            skillCauseDamager = new SkillCauseDamager(skillParameter);
            talent_1_1 = SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.GetTalent_1_1();
        }

        protected override void FaceTo()
        {
            faceDirable.FaceToTarget(damager.targetAttackPos);
        }

        protected override void OnUpdate()
        {
            if (isInSkill)
            {
                return;
            }
            if (damager.CanPlayAtkAnim)
            {
                towerState = isSkillCanUse ? TowerState.SkillEnter : TowerState.Attack;
                FaceTo();
            }
        }

        protected override void Attack()
        {
            var bullet = Class_Singleton<BulletManager>.Instance.Shot_ParabolaBullet(data.BulletData, shotPoint.position,
                damager.targetAttackPos, damager);
            bullet.AddBulletHit(OnFireHit);
            bullet.AddBulletComplete(b => BulletPlayHitCd());
        }

        /// <summary>
        /// Fireballs and meteorites alike set the enemies they hit burning when the talent is
        /// unlocked.
        /// </summary>
        private void OnFireHit(Bullet bullet, Damageable damageable)
        {
            if (talent_1_1 == null || !damageable.isAlive)
            {
                return;
            }
            (damageable.go as BaseCharacter)?.buffable.AddStackableBuff<Buff_Pyroblast_Burning>(this).StartBuff();
        }

        /// <summary>
        /// The meteorites fall until their count is spent or the tower has left its Skill loop
        /// (picked up), then the tower leaves the loop.
        /// </summary>
        private void MeteoriteShower()
        {
            skillReadyTime = Time.time + skillCd;
            this.LoopDelayExecute(meteoriteInterval, meteoriteCount, () => towerState != TowerState.Skill,
                i => DropMeteorite(), () =>
                {
                    if (towerState == TowerState.Skill)
                    {
                        towerState = TowerState.SkillExit;
                    }
                });
        }

        private void DropMeteorite()
        {
            Vector3 offset = new Vector3(Random.Range(-meteoriteSpread, meteoriteSpread),
                Random.Range(-meteoriteSpread, meteoriteSpread));
            Class_Singleton<BulletManager>.Instance.DropGravityBullet(meteoriteBullet, skillPos + offset,
                Random.Range(0, 2) == 0, damager, skillCauseDamager, OnFireHit);
        }

        public override void PlaySkillAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Pyroblast_SkillAudioSourceClip.PlayClip();
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            skillReadyTime = 0;
        }

        public override void AnimatorStateEnter()
        {
            switch (towerState)
            {
                case TowerState.Attack:
                    damager.EnterAttackState();
                    break;
                case TowerState.SkillEnter:
                    damager.EnterAttackState();
                    // The point is kept as the skill begins, so the meteorites fall where the
                    // target was then.
                    skillPos = damager.targetEnemy != null ? damager.targetEnemy.FindPathHitPos() : damager.targetAttackPos;
                    break;
            }
        }

        /// <summary>
        /// SkillEnter leads into the Skill loop and starts the shower; the loop stays until the
        /// shower ends; every other state goes back to Idle.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (towerState)
            {
                case TowerState.SkillEnter:
                    towerState = TowerState.Skill;
                    MeteoriteShower();
                    break;
                case TowerState.Skill:
                    break;
                case TowerState.Destroy:
                    TowerDestroyComplete();
                    break;
                default:
                    towerState = TowerState.Idle;
                    break;
            }
        }
    }
}
