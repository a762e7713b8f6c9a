using hero;

namespace pick
{
    /// <summary>
    /// The hero's place on the map: the hero stands on a tower place like a tower, but the player
    /// never carries it; the hero's move skill takes it from place to place (HeroThrowRange).
    /// </summary>
    public class HeroPickable : Pickable
    {
        public HeroPickable(BaseHero hero) : base(hero, hero as IPickable)
        {
            CanPick(false);
        }

        public override PickableType pickableType => PickableType.Hero;

        /// <summary>
        /// The hero leaving its place stays where it is for its teleport out.
        /// </summary>
        protected override bool hideOnPickUp => false;
    }
}
