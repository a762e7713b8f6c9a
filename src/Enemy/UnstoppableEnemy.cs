using other;

namespace Enemy
{
    /// <summary>
    /// An enemy that soldiers cannot block: it is Unstoppable from the moment it appears.
    /// </summary>
    public class UnstoppableEnemy : InfantryEnemy
    {
        public override void OnPopObj()
        {
            base.OnPopObj();
            StatusContainer.AddSpecialState(StateType.Unstoppable);
        }
    }
}
