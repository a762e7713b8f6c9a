using hero;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A hero's detail: its picture and name.
    /// </summary>
    public class HeroDetail : DetailData
    {
        public BaseHero Hero { get; }

        public HeroDetail(BaseHero hero)
        {
            Hero = hero;
        }

        public override string NameKey => "Name_" + Hero.data.Name;

        public override Sprite icon => Hero.data.icon_Detail;
    }
}
