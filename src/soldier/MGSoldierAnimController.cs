using game;

namespace soldier
{
    /// <summary>
    /// The machine-gun soldier's animator: the soldier states of SoldierAnimController, and Appear,
    /// which the soldier plays when its tower sets it up; Appear is locked, so it plays to its end
    /// before the soldier starts fighting.
    /// </summary>
    public class MGSoldierAnimController : SoldierAnimController
    {
        public MGSoldierAnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            base.SetStateDic();
            animStateHashDic.Add(SoldierState.Appear, AnimaHash.state_Appear);
            AddLockState((int)SoldierState.Appear);
        }
    }
}
