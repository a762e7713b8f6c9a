namespace Enemy
{
    /// <summary>
    /// 鳗鱼: a bone enemy of the water. Its bone is its own armour, not a shell to break, so effects
    /// that break bones (the water flower) leave it alone.
    /// </summary>
    public class EEL : InfantryBoneEnemy
    {
    }
}
