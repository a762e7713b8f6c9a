/*
 * Declares a damage-dealing skill subclass with a private range field.
 */
using data;
using game;
using other;
using so;
using UnityEngine;

namespace skill
{
    public class CoreAtk_Skill : Damager_Skill
    {
        private float range;

        private void FindEnemy()
        {
        }
    }
}
