/*
 * Fairy's first skill adds no behaviour of its own. DataInit only forwards to the base, and every
 * level setter is empty, so levelling changes nothing here.
 */
using buff;
using game;
using hero;
using plug;
using so;
using UnityEngine;
using item;   

namespace skill
{
    public class Skill_Hero_Fairy_1 : Skill_Hero_Fairy<so.Skill_Hero_Fairy_1_Data>
    {
        protected override void DataInit()
        {
            base.DataInit();
        }

        protected override void SetLevel_1()
        {

        }

        protected override void SetLevel_2()
        {

        }

        protected override void SetLevel_3()
        {

        }

        protected override void SetLevel_4()
        {

        }

        protected override void SetLevel_5()
        {

        }

        protected override void SetLevel_6()
        {

        }
    }
}
