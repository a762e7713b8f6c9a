using System.Collections.Generic;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Animator of the 3-5 boss. The boss works in EnemyState, so the int states stay EnemyState
    /// values; each plays the Map_3_Boss_State clip of the boss's current form (Map_3_Boss.form):
    /// Idle, Walk, Dead and Skill its Form_N_ clip, Transform the clip that ends the form (the
    /// death of forms 1 and 2, Form_3_To_4, Form_4_To_3) and Trigger the entrance of forms 2 and
    /// 3 (Form_N_Appear). Transform, Trigger, Skill and Dead play to their end.
    /// </summary>
    public class Map_3_Boss_EnemyAnimController : EnemyAnimController
    {
        private readonly Map_3_Boss boss;

        /// <summary>
        /// The boss clip playing now.
        /// </summary>
        private Map_3_Boss_State bossState;

        public Map_3_Boss_EnemyAnimController(Map_3_Boss enemy) : base(enemy)
        {
            boss = enemy;
        }

        /// <summary>
        /// Every boss state names its animator state, so the hash is built from the name.
        /// </summary>
        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            foreach (Map_3_Boss_State value in System.Enum.GetValues(typeof(Map_3_Boss_State)))
            {
                StateDic.Add((int)value, Animator.StringToHash(value.ToString()));
            }
            bossState = Map_3_Boss_State.Form_1_Idle;
        }

        protected override void LockStateInit()
        {
            base.LockStateInit();
            AddLockState((int)EnemyState.Transform);
            AddLockState((int)EnemyState.Trigger);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (EnemyState)state;
            bossState = ToBossState(CurState, boss.form);
            animStateHash = StateDic[(int)bossState];
            animator.Play(animStateHash, 0, 0);
        }

        public override void OnPushGo()
        {
            base.OnPushGo();
            CurState = EnemyState.Idle;
            bossState = Map_3_Boss_State.Form_1_Idle;
        }

        private static Map_3_Boss_State ToBossState(EnemyState state, Map3_Boss_Form form)
        {
            switch (state)
            {
                case EnemyState.Walk:
                    return Pick(form, Map_3_Boss_State.Form_1_Walk, Map_3_Boss_State.Form_2_Walk,
                        Map_3_Boss_State.Form_3_Walk, Map_3_Boss_State.Form_4_Walk);
                case EnemyState.Dead:
                    return Pick(form, Map_3_Boss_State.Form_1_Death, Map_3_Boss_State.Form_2_Death,
                        Map_3_Boss_State.Form_3_Death, Map_3_Boss_State.Form_4_Death);
                case EnemyState.Skill:
                    return form == Map3_Boss_Form.Form_4 ? Map_3_Boss_State.Form_4_Skill_1 : Map_3_Boss_State.Form_3_Skill_1;
                case EnemyState.Transform:
                    return Pick(form, Map_3_Boss_State.Form_1_Death, Map_3_Boss_State.Form_2_Death,
                        Map_3_Boss_State.Form_3_To_4, Map_3_Boss_State.Form_4_To_3);
                case EnemyState.Trigger:
                    return Pick(form, Map_3_Boss_State.Form_1_Idle, Map_3_Boss_State.Form_2_Appear,
                        Map_3_Boss_State.Form_3_Appear, Map_3_Boss_State.Form_4_Idle);
                default:
                    return Pick(form, Map_3_Boss_State.Form_1_Idle, Map_3_Boss_State.Form_2_Idle,
                        Map_3_Boss_State.Form_3_Idle, Map_3_Boss_State.Form_4_Idle);
            }
        }

        private static Map_3_Boss_State Pick(Map3_Boss_Form form, Map_3_Boss_State form_1, Map_3_Boss_State form_2,
            Map_3_Boss_State form_3, Map_3_Boss_State form_4)
        {
            switch (form)
            {
                case Map3_Boss_Form.Form_1:
                    return form_1;
                case Map3_Boss_Form.Form_2:
                    return form_2;
                case Map3_Boss_Form.Form_3:
                    return form_3;
                default:
                    return form_4;
            }
        }
    }
}
