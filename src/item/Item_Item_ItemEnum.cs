/*
 * Small item enums for anchor kinds, box throw phases, bridge states and clickable follow mode,
 * plus a parameterless FxCallback delegate.
 */
namespace item
{
    public enum AnchorItemType
    {
        Item, DefensePoint
    }

    public enum BoxState
    {
        None,
        OnPick,
        Throwing,
        Flying
    }

    public enum BridgeState
    {
        Attack,
        Idle,
        Active,
        Disabled
    }

    public delegate void FxCallback();
    public enum GatheringClickableState
    {
        ResetState, FollowMouse
    }
}
