/*
 * A missile that flips its Body sprite toward the target's side and then runs the base launch and
 * homing. Its hit effects are drawn just under the target instead of exactly on it.
 */
using plug;
using tool;
using UnityEngine;

namespace bullet
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class Bullet_Stone : Bullet_Missile
    {
        private static Vector3 offset = new Vector3(0, -0.3f, 0);
        private static Vector3 shadowOffset = new Vector3(0, 0.2f, 0);
        private SpriteRenderer body;
        private bool flipX;

        protected override void OnAwake()
        {
            base.OnAwake();
            body = transform.Find("Body").GetComponent<SpriteRenderer>();
            flipX = body.flipX;
        }

        protected override void SetCurve()
        {
            // The sprite keeps its authored flip when the target is to the right of the shot and
            // inverts it otherwise.
            body.flipX = targetPos.x - shotPos.x > 0 ? flipX : !flipX;
            base.SetCurve();
        }

        protected override void HitFxPlay()
        {
            Vector3 newTargetPos = targetPos + offset; //修改相对位置, 适配不同宽度(伤害碰撞区域是球)的怪物
            //随机贴图差
            item.FadeFxPlayer.RandomShadow(newTargetPos, 0.2f, 2f);
            // The two offsets combine to 0.1 below the target for the effect, while the shadow
            // sits 0.3 below.
            item.FxPlayer.PlayFx(hitFx, newTargetPos + shadowOffset)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }
    }
}
