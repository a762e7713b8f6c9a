namespace other
{
    /// <summary>
    /// Marks the parts a scene object is plugged together from (its animator owner, damager,
    /// damageable). It asks for no members: IAnimatorController, IDamager and IDamageable add
    /// their own.
    /// </summary>
    public interface IPlug
    {
    }
}
