/*
 * Declares an enemy skill type that adds no members to BaseSkill.
 */
using data;
using game;
using hero;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace skill
{
    public class EnemyHensin_Skill : BaseSkill
    {

    }
}
