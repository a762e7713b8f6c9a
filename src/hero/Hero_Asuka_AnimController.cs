/*
 * Animation controller for Asuka that adds only a typed reference to its hero.
 */
using game;
using game.Other;

namespace hero
{
    public class Hero_Asuka_AnimController : HeroAnimController
    {
        Hero_Asuka asuka;
        public Hero_Asuka_AnimController(Hero_Asuka hero) : base(hero) { asuka = hero; }
    }
}
