/*
 * Bone infantry enemy that adds nothing to InfantryBoneEnemy.
 */
namespace Enemy
{
    public class Jellyfish : InfantryBoneEnemy
    {
        
    }
}
