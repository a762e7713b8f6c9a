using other;
using plug;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The 3-5 boss, hatched from the BossEgg. It comes out in its first form, which cannot be hurt
    /// and after form1ShowTime turns into the second form (Transform: the first form's death, then
    /// the second form's entrance). Each form keeps at least 1 hp; brought down to it, the second
    /// form turns into the third and the third into the fourth, each starting again at full hp.
    /// Only the fourth form dies of its wounds. KillBoss (the level's countdown ran out) has the
    /// 3-5 tower shoot it down in whatever form it is. Its death ends the level. Level_3_5_HpBar
    /// shows the hp bar frame of each form (stage = form index) while the form fights.
    /// </summary>
    public class Map_3_Boss : InfantryEnemy, so.BossEnemy
    {
        /// <summary>
        /// The boss that hatched last; it stays set after its death.
        /// </summary>
        public static Map_3_Boss Instance { get; private set; }

        [SerializeField] private float form1ShowTime = 3f;

        private Map_3_Boss_EnemyAnimController map_3_Boss_EnemyAnimController;

        public Map3_Boss_Form form { get; private set; }

        /// <summary>
        /// Between the start of a form change and the new form's first idle.
        /// </summary>
        private bool isTransforming;

        /// <summary>
        /// Set once KillBoss has been called.
        /// </summary>
        private bool isKilled;

        private int stage => (int)form;

        /// <summary>
        /// The boss can be shot down now: alive, not changing form and not being shot down already.
        /// </summary>
        public bool canKill => enemyDamageable.isAlive && !isTransforming && !isKilled;

        protected override void SetAnimator()
        {
            map_3_Boss_EnemyAnimController = new Map_3_Boss_EnemyAnimController(this);
            animator = map_3_Boss_EnemyAnimController;
        }

        protected override void SetEnemyMove()
        {
            enemyMoveable = new BossMove(TempParameter.moveableParameter, this);
        }

        public override void OnPopObj()
        {
            form = Map3_Boss_Form.Form_1;
            isTransforming = false;
            isKilled = false;
            base.OnPopObj();
            Instance = this;
            enemyDamageable.SetUndyingRage(true);
            enemyDamageable.Enable(false);
            Level_3_5_HpBar.Instance.ShowHpBar(this, stage, null);
            this.DelayExecute(form1ShowTime, StartTransform);
        }

        /// <summary>
        /// Down to its last hp point, a form before the fourth changes form.
        /// </summary>
        public override void AfterTakeDamage(Damageable damageable)
        {
            if (form != Map3_Boss_Form.Form_4 && enemyDamageable.CurHp <= 1 && !isTransforming && !isKilled)
            {
                StartTransform();
            }
        }

        private void StartTransform()
        {
            if (isKilled || !enemyDamageable.isAlive)
            {
                return;
            }
            isTransforming = true;
            DisableCharacter(true);
            enemyDamageable.Enable(false);
            Level_3_5_HpBar.Instance.HideHpBar(this, stage, null);
            enemyState = EnemyState.Transform;
        }

        /// <summary>
        /// The end clip of a form has played: forms 1 and 2 hand over to the next form's entrance,
        /// the third form has already become the fourth.
        /// </summary>
        private void TransformNext()
        {
            if (form == Map3_Boss_Form.Form_3)
            {
                form = Map3_Boss_Form.Form_4;
                Level_Audio_Level_3_5.Instance.Level_3_5_Boss_DuduFx.PlayClip();
                TransformComplete();
                return;
            }

            form = form == Map3_Boss_Form.Form_1 ? Map3_Boss_Form.Form_2 : Map3_Boss_Form.Form_3;
            enemyState = EnemyState.Trigger;
        }

        /// <summary>
        /// The new form fights at full hp; only the fourth can die of its wounds.
        /// </summary>
        private void TransformComplete()
        {
            isTransforming = false;
            enemyDamageable.GainHealth(enemyDamageable.MaxHp);
            enemyDamageable.SetUndyingRage(form != Map3_Boss_Form.Form_4);
            enemyDamageable.Enable(true);
            DisableCharacter(false);
            Level_3_5_HpBar.Instance.ShowHpBar(this, stage, null);
            enemyState = EnemyState.Idle;
        }

        /// <summary>
        /// The tower opens and shoots the boss down as its attack starts.
        /// </summary>
        public void KillBoss()
        {
            isKilled = true;
            DisableCharacter(true);
            enemyDamageable.Enable(false);
            Map_3_Tower tower = Level_3_5_GameShow.Map_3_5_GameShow.tower;
            tower.SetState(Map_3_TowerState.Open);
            this.WaitExecute(() => tower.curState == Map_3_TowerState.Attack, () =>
            {
                Level_Audio_Level_3_5.Instance.Level_3_5_BossEndFx.PlayClip();
                enemyDamageable.ImiDie();
            });
        }

        /// <summary>
        /// The boss pays its coins and plays its form's death; the level ends 3 s later.
        /// </summary>
        public override void OnDie()
        {
            Level_3_5_HpBar.Instance.HideHpBar(this, stage, null);
            base.OnDie();
            GameShowController.Instance.DelayExecute(3, GameShowController.Instance.GameOver);
        }

        /// <summary>
        /// The death clip plays to its end before the boss goes.
        /// </summary>
        protected override void DieWithOutAnim()
        {
        }

        public override void AnimatorStateEnter()
        {
            base.AnimatorStateEnter();
            if (enemyState != EnemyState.Trigger)
            {
                return;
            }
            if (form == Map3_Boss_Form.Form_2)
            {
                Level_Audio_Level_3_5.Instance.Level_3_5_Boss_Reborn_1Fx.PlayClip();
            }
            else if (form == Map3_Boss_Form.Form_3)
            {
                Level_Audio_Level_3_5.Instance.Level_3_5_Boss_Reborn_2Fx.PlayClip();
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (enemyState)
            {
                case EnemyState.Transform:
                    TransformNext();
                    return;
                case EnemyState.Trigger:
                    TransformComplete();
                    return;
            }
            base.AnimatorStateComplete();
        }
    }
}
