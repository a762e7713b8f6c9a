namespace hero
{
    /// <summary>
    /// A hero that fights as a soldier on the road (Hero_Fighter and the like): the soldier is its
    /// body in the fight, and its move skill sends that soldier about.
    /// </summary>
    public class Hero_Soldier : BaseHero
    {
    }
}
