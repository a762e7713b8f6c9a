using other;

namespace Enemy
{
    /// <summary>
    /// A bone enemy that soldiers cannot block: it is Unstoppable from the moment it appears.
    /// </summary>
    public class UnstoppableBoneEnemy : InfantryBoneEnemy
    {
        public override void OnPopObj()
        {
            base.OnPopObj();
            StatusContainer.AddSpecialState(StateType.Unstoppable);
        }
    }
}
