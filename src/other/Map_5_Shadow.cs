/*
 * A shadow area that gives the ShadowWalk abnormal state to soldiers, enemies and the player while
 * they are inside its trigger, and removes it when they leave. Each collider is resolved to its
 * parent ASGo and tested against the three types in turn.
 */
using Enemy;
using game;
using game.Other;
using item;
using Player;
using soldier;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// 给兵和英雄用的阴影片
    /// </summary>
    public class Map_5_Shadow : MonoBehaviour
    {
        private CompositeCollider2D collider2D;

        public Vector2 checkBoxSize = new Vector2(0.01f, 0.01f);

        private void Awake()
        {
            collider2D = GetComponent<CompositeCollider2D>();
        }

        private void OnTriggerEnter2D(Collider2D col)
        {
            // GetComponentInParent also finds an ASGo on the collider's own object. If there is
            // none, go is null and every cast below fails.
            ASGo go = col.gameObject.GetComponentInParent<ASGo>();

            BaseSoldier soldier = go as BaseSoldier;
            if (soldier != null)
            {
                // Floating soldiers are not affected on entry, though exit removes the state from
                // any soldier.
                if (!soldier.soldierDamageable.isFloat)
                {
                    soldier.StatusContainer.AddAbnormal(StateType.ShadowWalk);
                }

                return;
            }

            BaseEnemy enemy = go as BaseEnemy;
            if (enemy != null)
            {
                enemy.StatusContainer.AddAbnormal(StateType.ShadowWalk);

                return;
            }

            PlayerController player = go as PlayerController;
            if (player != null)
            {
                player.StatusContainer.AddAbnormal(StateType.ShadowWalk);
            }
        }

        private void OnTriggerExit2D(Collider2D col)
        {
            ASGo go = col.gameObject.GetComponentInParent<ASGo>();

            BaseSoldier soldier = go as BaseSoldier;
            if (soldier != null)
            {
                // RemoveAllAbnormal clears every ShadowWalk entry at once, not one per exit.
                soldier.StatusContainer.RemoveAllAbnormal(StateType.ShadowWalk);
                return;
            }

            BaseEnemy enemy = go as BaseEnemy;
            if (enemy != null)
            {
                enemy.StatusContainer.RemoveAllAbnormal(StateType.ShadowWalk);
                return;
            }

            PlayerController player = go as PlayerController;
            if (player != null)
            {
                player.StatusContainer.RemoveAllAbnormal(StateType.ShadowWalk);
            }
        }

        /// <summary>
        /// True only if a box of checkBoxSize at feetPos, on the Layer_TouchSceneGo layer, overlaps
        /// this object's own composite collider.
        /// </summary>
        private bool CheckFeetIsInShadow(Vector2 feetPos)
        {
            Collider2D[] col = Physics2D.OverlapBoxAll(feetPos, checkBoxSize, 0, StaticValue.Layer_TouchSceneGo);

            foreach (Collider2D col2 in col)
            {
                if (col2 == collider2D)
                    return true;
            }

            return false;
        }
    }
}
