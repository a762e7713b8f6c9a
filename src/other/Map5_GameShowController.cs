namespace other
{
    /// <summary>
    /// Level controller of map 5. The levels of the map (5-2 and the 5-3 boss level) derive from
    /// it and change the base flow where they need to; the map's own things (Map5Thing, the
    /// lights and shadows) live in the level item, so the controller adds nothing of its own.
    /// </summary>
    public class Map5_GameShowController : GameShowController
    {
    }
}
