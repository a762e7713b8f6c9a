using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// A defence post's damager: the enemies crossing the post's span. When the post's check range
    /// is a box it covers the span between the post's two ends (VerticalLength above and below
    /// for a vertical post, HorizontalLength left and right for a horizontal one) and the attack
    /// range across it; a circle range keeps the attack range as its radius.
    /// </summary>
    public class Item_DefensePoint_Damager : ColliderAttackEnemyDamager
    {
        public Item_DefensePoint_Damager(IDamager damager, DefensePoint defensePoint) : base(damager, defensePoint)
        {
            if (check2DRange.rangeCollider is BoxCollider2D box)
            {
                float width = normalCauseDamager.FinalAtkRange * 2;
                box.size = defensePoint.IsVertical
                    ? new Vector2(width, defensePoint.VerticalLength * 2)
                    : new Vector2(defensePoint.HorizontalLength * 2, width);
            }
        }
    }
}
