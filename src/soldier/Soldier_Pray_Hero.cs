/*
 * A summoned melee soldier whose attack plays a randomly flipped slash at the target and a ground
 * mark at fxPoint that matches its facing, then damages the melee target.
 */
using tool;
using so;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_Pray_Hero : SummonSoldier
    {
        [UnityEngine.SerializeField] private UnityEngine.Transform fxPoint;

        protected override void Attack()
        {
            item.FxPlayer.PlayFx("Fx_Slash", meleeDamager.targetAttackPos)?.RandomFlipX();
            item.FxPlayer.PlayFx("Fx_Daodan_FinalSkill_Hero_GroundMark", fxPoint.position)?.FlipX(soldierMove.faceDirable.isFaceToRight);

            meleeDamager.MeleeTargetCauseDamage();
        }
    }
}
