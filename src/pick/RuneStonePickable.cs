using other;

namespace pick
{
    /// <summary>
    /// The pickable of a lake fairy rune stone (level 1-4): carried by the player to an altar.
    /// </summary>
    public class RuneStonePickable : Pickable
    {
        public RuneStonePickable(LakeFairyRuneStone stone) : base(stone, stone)
        {
        }

        public override PickableType pickableType => PickableType.RuneStone;

        /// <summary>While a stone is carried, every altar glows to show where it goes.</summary>
        protected override void OnPickUp()
        {
            LakeFairyAlter.AddAllGlow();
        }

        /// <summary>A stone put on an altar lights it and stays there for good.</summary>
        protected override void OnPutDown(item.PickableKeeper keeper)
        {
            LakeFairyAlter.RemoveAllGlow();
            if (keeper is LakeFairyAlter alter)
            {
                alter.AlterActive();
                CanPick(false);
                go.gameObject.SetActive(false);
            }
        }
    }
}
