/*
 * Elite bone enemy health bar that resizes its mask sprite whenever the progress value is set.
 */
using plug;
using ui;
using UnityEngine;

namespace other
{
public class BoneEliteEnemyBoneHpBar : BoneEnemyBoneHpBar
{
    protected SpriteRenderer bg;

    float hpValue;
    protected override float  currentProgress
    {
        get { return hpValue;}
        set { hpValue = value;
            // Width is progress × 2.64 plus 1.1, so progress 1 gives 3.74 and progress 0 leaves
            // 1.1; the height stays 1.45.
            hpMaskImage.size = new Vector2(hpValue * (1.2f * 2.2f) + 1.1f, 1.45f);
        }
    }
    public override void SetCharacter(DamageableHandle damageableHandle, bool hadBone)
    {
        base.SetCharacter(damageableHandle, hadBone);
    }


   
}
}
