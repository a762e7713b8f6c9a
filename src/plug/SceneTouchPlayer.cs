/*
 * A TouchPlayer subclass that adds no behaviour of its own.
 */
namespace plug
{
    public class SceneTouchPlayer:TouchPlayer
    {
       
    }
}
