// Stand-in for Unity's GridLayout (UnityEngine.GridModule): the base of Tilemap; its cells are
// 1 x 1, placed by the tilemap's transform.
namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
    }
}
