/*
 * Moves the player through its Rigidbody2D. It allows movement only when the base CanMove holds
 * and the player is in one of six states: Idle, PickIdle, PickRun, Run, BigHead or IceRun. DoMove
 * takes a direction, not a point, moves one fixed step of that direction and turns to face it. The
 * speed depends on the state: IceRun slides along the last non-zero direction at 10, BigHead uses
 * 6, and every other state uses Speed.
 */
using Player;
using UnityEngine;

namespace plug
{
    public class PlayerMove : Moveable
    {
        public override bool CanMove
        {
            get
            {
                if (base.CanMove)
                {
                    switch (player.PlayerState)
                    {
                        case PlayerState.Idle:
                        case PlayerState.PickIdle:
                        case PlayerState.PickRun:
                        case PlayerState.Run:
                        case PlayerState.BigHead:
                        case PlayerState.IceRun:

                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        private readonly PlayerController player;
        public readonly Rigidbody2D rb;
        private Vector3 offset;

        private bool isFastRun;

        private float bigHeadSpeed => 6f;
        private float iceMoveSpeed => 10f;

        private Vector3 previousDir = Vector3.zero;
        public PlayerMove(MoveableParameter move, PlayerController go)
            : base(move, go)
        {
            this.player = go;
            rb = gameObject.GetComponent<Rigidbody2D>();
            offset = new Vector3(-.5f, 0);
        }

        protected override void DoMove(Vector3 target)
        {
            // A zero input leaves both the stored direction and the facing unchanged.
            if (target != Vector3.zero)
            {
                previousDir = target;
                // Adds the direction to the current position to turn it into a world point to
                // face.
                faceDirable.FaceToTarget(position + target);
            }
            if (player.PlayerState == PlayerState.IceRun)
            {
                // Uses previousDir, not target, so on ice the player keeps sliding with no input;
                // with direction (1,0) and a fixedDeltaTime of 0.02 that is 0.2 units per call.
                rb.MovePosition(rb.position + (Vector2)previousDir * iceMoveSpeed * Time.fixedDeltaTime);
            }
            else if (player.PlayerState == PlayerState.BigHead)
            {
                rb.MovePosition(rb.position + (Vector2)target * bigHeadSpeed * Time.fixedDeltaTime);
            }
            else
            {
                // Scales by fixedDeltaTime, so each call covers one physics step's distance.
                rb.MovePosition(rb.position + (Vector2)target * Speed * Time.fixedDeltaTime);
            }
        }
    }
}
