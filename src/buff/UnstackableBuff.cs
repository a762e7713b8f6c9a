namespace buff
{
    /// <summary>
    /// A buff an owner has once at most: adding it again gives the one it has.
    /// </summary>
    public class UnstackableBuff : BaseBuff
    {
        protected override void RemoveFromOwner()
        {
            buffOwner.RemoveUnstackableBuff(this);
        }
    }
}
