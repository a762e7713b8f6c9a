namespace buff
{
    /// <summary>
    /// A buff an owner may have many of at once: every add is a new stack with its own time.
    /// </summary>
    public class StackableBuff : BaseBuff
    {
        protected override void RemoveFromOwner()
        {
            buffOwner.RemoveStackableBuff(this);
        }
    }
}
