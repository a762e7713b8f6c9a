using data;
using game.Bullet;
using item;
using other;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 祈祷塔: each attack plays one of three throws at random (GetRandomAtk; Pray_Tower_AnimController
    /// plays its clip): 0 lobs three shells, 1 two, 2 one, each shell weaker the more there are
    /// (Tower_Pray_Damager), the first at the target and the others at random enemies in range. Form
    /// 3 always lobs one shell at full strength, on a longer attack. Its skill, unlocked at max
    /// level, summons one of three summonSoldiers at random (skillype) on the point of the path the
    /// target stands on; then it rests skillCd seconds.
    /// </summary>
    public class Pray_Tower : BaseTower, ISpecific_Tower, PhysicalAoeTower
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

        /// <summary>
        /// The throw of the current attack, 0 to 2.
        /// </summary>
        public int shotType { get; private set; }

        /// <summary>
        /// The summon of the current skill, 0 to 2, an index into summonSoldiers.
        /// </summary>
        public int skillype { get; private set; }

        [SerializeField] private SoldierData[] summonSoldiers = new SoldierData[3];
        [SerializeField] private float skillCd = 20f;

        private float skillReadyTime;
        private Vector3 skillPos;

        public override bool isSkillCanUse => base.isSkillCanUse && Time.time >= skillReadyTime;

        protected override void TowerAnimInit()
        {
            animator = new Pray_Tower_AnimController(this);
        }

        protected override void DamagerInit()
        {
            form = LocalTowerDataDic.LocalTowerData(data.Name.Replace("_Level1", "_Level2")).towerFormType;
            (animator as Pray_Tower_AnimController)?.ResetAttackTime(form);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Pray_Damager(realize, this);
        }

        /// <summary>
        /// Picks the throw; the animator calls it as each attack starts.
        /// </summary>
        public void GetRandomAtk()
        {
            shotType = Random.Range(0, 3);
        }

        /// <summary>
        /// The summon is picked before the Skill state is set, since the animator plays its clip.
        /// </summary>
        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim)
            {
                if (isSkillCanUse)
                {
                    skillype = Random.Range(0, summonSoldiers.Length);
                    towerState = TowerState.Skill;
                    return;
                }
                towerState = TowerState.Attack;
            }
        }

        protected override void Attack()
        {
            int count = form == 3 ? 1 : 3 - shotType;
            Shot(damager.targetAttackPos);
            var damageables = damager.Damageables;
            for (int i = 1; i < count && damageables.Count > 0; i++)
            {
                Shot(damageables[Random.Range(0, damageables.Count)].go.CenterPos);
            }
        }

        private void Shot(Vector3 pos)
        {
            Class_Singleton<BulletManager>.Instance.Shot_ParabolaBullet(data.BulletData, shotPoint.position, pos, damager)
                .AddBulletComplete(b => BulletPlayHitCd());
        }

        /// <summary>
        /// Called from the skill clip: the summon comes at the point kept as the clip began, with
        /// its own flag there.
        /// </summary>
        protected override void SkillTrigger()
        {
            skillReadyTime = Time.time + skillCd;
            var flag = new Flag(skillPos);
            flag.AddSoldier(summonSoldiers[skillype]);
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Pray_Summon_FxClip.PlayClip();
        }

        public override void PlaySkillAudioFx()
        {
            var audioFx = SingletonSo<TowerAudioFxSo>.Instance;
            switch (skillype)
            {
                case 0:
                    audioFx.Tower_Pray_1_SkillAudioSourceClip.PlayClip();
                    break;
                case 1:
                    audioFx.Tower_Pray_2_SkillAudioSourceClip.PlayClip();
                    break;
                default:
                    audioFx.Tower_Pray_3_SkillAudioSourceClip.PlayClip();
                    break;
            }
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
                case TowerState.Skill:
                    damager.EnterAttackState();
                    skillPos = damager.targetEnemy != null ? damager.targetEnemy.FindPathHitPos() : damager.targetAttackPos;
                    break;
            }
        }
    }
}
