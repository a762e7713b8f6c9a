/*
 * Lets the player latch onto a nearby enemy and later let go. PlayerGrabEnemy asks FindEnemy for a
 * candidate and drops it if CheckCollider finds a RemoveEnemyHide object near its grab point.
 * Otherwise it parents the player to the enemy's grab point, makes the rigidbody kinematic, adds a
 * drag buff to the enemy and raises the "PlayerGrabEnemy" scene event. PlayerRelease undoes those
 * steps and raises the same event with null. grabEnemy is the shared state: isGrab is derived from
 * it, and CheckRelease and CheckCantGrab compare against it.
 */
using System.Collections.Generic;

using buff;

using Enemy;

using game;
using game.Other;

using game.manager;

using UnityEngine;

namespace Player
{
    public class GrabEnemy
    {
        /// <summary>
        /// Scratch slot shared by FindEnemy and PlayerGrabEnemy; it is overwritten on each search
        /// and cleared on release.
        /// </summary>
        private BaseEnemy tempEnemy;
        public BaseEnemy grabEnemy { get; private set; }
        /// <summary>
        /// True exactly while grabEnemy is set; PlayerRelease uses it as its guard.
        /// </summary>
        public bool isGrab { get { return grabEnemy != null; } }

        private GameObject grab;

        private PlayerController playerController;

        public GrabEnemy(PlayerController playerController)
        {
            this.playerController = playerController;
            // Needs a child named "Grab" under the player, because Transform.Find returns null
            // otherwise and reading gameObject would throw. The object stays hidden until a grab
            // succeeds.
            grab = playerController.transform.Find("Grab").gameObject;
            grab.SetActive(false);
        }

        /// <summary>
        /// Searches a 1.5-unit circle around the player and returns the eligible enemy with the
        /// highest current HP, or null if none qualifies. On equal HP the earlier enemy in the list
        /// is kept, because the comparison is strict.
        /// </summary>
        public BaseEnemy FindEnemy()
        {
            List<BaseEnemy> enemys = VectorThing.FindCircleAllCollider<BaseEnemy>(playerController.transform, 1.5f, StaticValue.Layer_Damageable, StaticValue.Tag_Enemy);
            tempEnemy = null;
            foreach (BaseEnemy item in enemys)
            {
                // An enemy qualifies only when it is not itself attacking, can take damage and is
                // not floating.
                if (!item.enemyDamager.isAttackEnemy && item.enemyDamageable.EnableDamageable && !item.enemyDamageable.isFloat)
                {
                    if (tempEnemy == null)
                    {
                        tempEnemy = item;
                    }
                    else
                    {
                        if (item.enemyDamageable.CurHp > tempEnemy.enemyDamageable.CurHp)
                        {
                            tempEnemy = item;
                        }
                    }
                }
            }

            return tempEnemy;
        }

        private bool CheckCollider(BaseEnemy enemy)
        {
            // Scans a 2-unit circle around the enemy's grab point on the TouchSceneGo layer. A
            // RemoveEnemyHide parent there blocks a new grab, and during a grab it is one of the
            // release conditions.
            Collider2D[] cols = Physics2D.OverlapCircleAll(enemy.grabPoint.position, 2f, StaticValue.Layer_TouchSceneGo);
            foreach (var col in cols)
            {
                if (col.GetComponentInParent<RemoveEnemyHide>() != null)
                {
                    return true;
                }
            }
            return false;
        }

        public void PlayerGrabEnemy()
        {
            tempEnemy = FindEnemy();
            if (tempEnemy == null || CheckCollider(tempEnemy))
            {
                return;
            }
            grabEnemy = tempEnemy;
            // Random.Range with int arguments excludes the upper bound, so grabState is 1, 2 or 3
            // with equal odds, and the default branch handles 3.
            int grabState = Random.Range(1, 4);
            grab.SetActive(true);
            switch (grabState)
            {
                case 1:
                    playerController.ChangeState(PlayerState.Bala_1);
                    break;
                case 2:
                    playerController.ChangeState(PlayerState.Bala_2);
                    break;
                default:
                    playerController.ChangeState(PlayerState.Bala_3);
                    break;
            }
            // Parenting to grabPoint with a zero localPosition makes the player follow the enemy.
            // The -1 X scale mirrors the player, and the kinematic rigidbody keeps physics from
            // moving it.
            playerController.transform.SetParent(tempEnemy.grabPoint);
            playerController.transform.localPosition = Vector3.zero;
            playerController.transform.localScale = new Vector3(-1, 1, 1);
            playerController.FaceToTarget(new Vector3(-99, 0, 0));
            playerController.rbMove.rb.isKinematic = true;
            tempEnemy.buffable.AddUnstackableBuff<Buff_Player_Drag>(playerController).StartBuff();
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("PlayerGrabEnemy", tempEnemy);
            // Passes CheckCantGrab as the condition and PlayerRelease as the action to the
            // controller's WaitExecute.
            playerController.WaitExecute(CheckCantGrab, PlayerRelease);
        }

        /// <summary>
        /// Lets outside code end the grab for one specific enemy; any other enemy is ignored.
        /// </summary>
        public void CheckRelease(BaseEnemy enemy)
        {
            if (grabEnemy == enemy)
            {
                PlayerRelease();
            }
        }

        public void PlayerRelease()
        {
            // A second release call returns here and does nothing.
            if (!isGrab)
            {
                return;
            }

            if (grabEnemy != null)
            {
                grabEnemy.buffable.RemoveUnstackableBuff<Buff_Player_Drag>();
            }
            // The buff is removed while grabEnemy is still set. After that the state is cleared,
            // physics restored, the player unparented and its scale reset, and only then are the
            // null event raised and Idle entered.
            tempEnemy = null;
            grabEnemy = null;
            playerController.rbMove.rb.isKinematic = false;
            playerController.transform.SetParent(null);
            playerController.transform.localScale = Vector3.one;
            grab.SetActive(false);
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("PlayerGrabEnemy", null as BaseEnemy);
            playerController.ChangeState(PlayerState.Idle);
        }

        private bool CheckCantGrab()
        {
            // True when any grab condition has broken: the controller's own isGrab is off, no
            // enemy is held, the enemy can no longer take damage or is dead, or a RemoveEnemyHide
            // object is near its grab point. Short-circuiting means grabEnemy is dereferenced only
            // once !isGrab is false.
            return !playerController.isGrab || !isGrab || !grabEnemy.enemyDamageable.EnableDamageable || !grabEnemy.enemyDamageable.isAlive || CheckCollider(grabEnemy);
        }
    }
}
