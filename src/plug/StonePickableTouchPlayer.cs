/*
 * Inherits the parent-pickable lookup and the nearest-pickable queries unchanged.
 */
namespace plug
{
    public class StonePickableTouchPlayer : PickableTouchPlayer
    {
        
    }
}
