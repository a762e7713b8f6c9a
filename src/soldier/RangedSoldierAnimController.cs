using game;

namespace soldier
{
    /// <summary>
    /// The animator of a soldier that shoots: its attack is still the Melee_Atk state (locked, as
    /// for every soldier), but the clip played for it is the shot, RangedAtk.
    /// </summary>
    public class RangedSoldierAnimController : SoldierAnimController
    {
        public RangedSoldierAnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            base.SetStateDic();
            animStateHashDic[SoldierState.Melee_Atk] = AnimaHash.state_RangedAtk;
        }
    }
}
