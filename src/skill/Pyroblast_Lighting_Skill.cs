/*
 * Declares a damage skill type that adds no members to Damager_Skill.
 */
using buff;
using data;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    public class Pyroblast_Lighting_Skill : Damager_Skill
    {

    }
}
