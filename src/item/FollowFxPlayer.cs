using game;
using UnityEngine;

namespace item
{
    /// <summary>
    /// An effect that stays on a target: as its child at offset (isLocal), or following its
    /// position plus offset in world space, without taking its rotation and mirroring.
    /// </summary>
    public class FollowFxPlayer : FxPlayer
    {
        private Transform target;
        private Vector3 offset;
        private bool isLocal;

        public static FollowFxPlayer PlayFollowFx(string dataName, Transform target, Vector3 offset, bool isLocal)
        {
            if (dataName == null) return null;
            var data = ResourcesDataManager.Instance.GetFxData(dataName);
            FollowFxPlayer player = Load<FollowFxPlayer>();
            player.target = target;
            player.offset = offset;
            player.isLocal = isLocal;
            if (isLocal)
            {
                player.transform.SetParent(target, false);
                player.Play(data, target.position);
                player.transform.localPosition = offset;
            }
            else
            {
                player.Play(data, target.position + offset);
            }

            return player;
        }

        private void LateUpdate()
        {
            if (isLocal || target == null) return;
            transform.position = target.position + offset;
        }

        public override void OnPushObj()
        {
            target = null;
            base.OnPushObj();
        }
    }
}
