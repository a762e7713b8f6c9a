/*
 * Moves a hero by setting its position directly on the target, and adds an on/off switch that must
 * be on together with the base CanMove before the hero may move.
 */
using hero;

namespace plug
{
    public class HeroMoveable : BaseCharacterMoveable
    {
        private bool _canMove;
        public override bool CanMove => _canMove && base.CanMove;

        private BaseHero hero;

        public HeroMoveable(BaseHero hero)
            : base(new MoveableParameter(), hero)
        {
            _canMove = true;
            this.hero = hero;
        }

        public void SetHeroMoveUi()
        {
        }

        public void SetHeroCanMove(bool canMove)
        {
            _canMove = canMove;
        }

        protected override void DoMove(UnityEngine.Vector3 target)
        {
            faceDirable.FaceToTarget(target);
            // Places the hero on the target at once; speed and frame time are not applied.
            transform.position = target;
        }
    }
}
