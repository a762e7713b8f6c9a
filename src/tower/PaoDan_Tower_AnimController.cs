/*
 * Three-direction controller for the PaoDan tower. Attack chooses front, left or right by curDir,
 * and direction changes are refused during the damager's attack cooldown. A state completes after
 * a delay read from StateTimeDic for the state that was played. For form 3, ResetAttackTime gives
 * all three attack directions a common duration.
 */
using System.Collections.Generic;
using game;
using UnityEngine;
using UnityEngine.Events;

namespace tower
{
    public class PaoDan_Tower_AnimController:DirTower_AnimController
    {
        private PaoDan_Tower paoDanTower;
               private TowerState[] attack_Hash =new TowerState[4];

               public PaoDan_Tower_AnimController(PaoDan_Tower tower) : base(tower)
               {
                   paoDanTower = tower;
               }

               protected override void ResetAnimDic()
               {
                   curDir = 0;
                   // There are only three attack directions, so curDir must be 0 to 2 whenever
                   // Attack is requested. Idle has no directional variant here.
                   attack_Hash = new TowerState[]{TowerState.Attack_Font, TowerState.Attack_Left, TowerState.Attack_Right };
                   animStateHashDic = new Dictionary<TowerState, int>()
                   {
                       {
                           TowerState.Idle, AnimaHash.state_Idle
                       },
                       {
                           TowerState.Attack_Font, AnimaHash.state_Attack_Font
                       },
                       {
                           TowerState.Attack_Left, AnimaHash.state_Attack_Left
                       },
                       {
                           TowerState.Attack_Right, AnimaHash.state_Attack_Right
                       },
                       {
                           TowerState.SkillEnter, AnimaHash.state_SkillEnter
                       },
                       {
                           TowerState.Skill, AnimaHash.state_Skill
                       },
                       {
                           TowerState.SkillExit, AnimaHash.state_SkillExit
                       },
                       {
                           TowerState.Destroy, AnimaHash.state_Destroy
                       },
                       {
                           TowerState.OnPick, AnimaHash.state_Idle
                       },
                       {
                           TowerState.Upgrading, AnimaHash.state_Idle
                       },
                       {
                           TowerState.UpgradComplete, AnimaHash.state_Idle
                       },
                       {
                           TowerState.GameOver, AnimaHash.state_Idle
                       }
                   };
               }

               /// <summary>
               /// Acts only for form 3; other forms leave StateTimeDic unchanged. StateTimeDic is
               /// replaced by Copy() of the tower data's table, and then the three attack entries
               /// are set to form_3_Attack_Time, which defaults to 1.81.
               /// </summary>
               public void ResetAttackTime(int form,float form_3_Attack_Time=1.81f)
               {
                   if (form==3)
                   {
                       StateTimeDic =paoDanTower.data.StateTimeDic.Copy();
                       StateTimeDic[TowerState.Attack_Font]=form_3_Attack_Time;
                       StateTimeDic[TowerState.Attack_Left]=form_3_Attack_Time;
                       StateTimeDic[TowerState.Attack_Right]=form_3_Attack_Time;

                   }
               }
               /// <summary>
               /// Attack with curDir 1 plays Attack_Left. The pick and upgrade states play Idle.
               /// Every other state plays as itself and needs an entry in the table.
               /// </summary>
               protected override void ChangeAnimState(int state)
               {
                   CurState = (TowerState)state;
                   switch ((TowerState)state)
                   {

                       case TowerState.Attack:
                           animState = attack_Hash[curDir];
                           break;
                       case TowerState.OnPick:
                       case TowerState.Upgrading:
                       case TowerState.UpgradComplete:
                           animState = TowerState.Idle;
                           break;

                       default:
                           animState = CurState;
                           break;
                   }
  
                   animator.Play(animStateHashDic[animState], 0, 0);
               }

               /// <summary>
               /// Also refuses a new direction while damager.isAtkCd is true, so SetDir neither
               /// changes curDir nor replays the state during the cooldown.
               /// </summary>
               protected override bool LockDir(int dir)
               {
                   return base.LockDir(dir)|| tower.damager.isAtkCd;
               }

               /// <summary>
               /// Reports the state entry at once. It then waits until the end of the frame before
               /// starting a delay of StateTimeDic[animState], after which Complete(tempState)
               /// runs. The delay is keyed by the played state, such as Attack_Left, so the form-3
               /// overrides take effect.
               /// </summary>
               protected override void WaitStateComplete( int tempState)
               {
                   animatorController.AnimatorStateEnter();
                   Mono_Extend.FrameEndExecute(go, () =>
                   {
                       go.DelayExecute(StateTimeDic[animState], () => { Complete(tempState); });
                   });
  
               }
    }
}
