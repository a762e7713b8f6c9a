/*
 * Fairy's second skill, inheriting all behaviour from the Fairy skill base.
 */
using buff;
using game;
using hero;
using plug;
using UnityEngine;
using item;   

namespace skill
{
    public class Skill_Hero_Fairy_2 : Skill_Hero_Fairy<so.Skill_Hero_Fairy_2_Data>
    {

    }
}
