/*
 * Declares an enemy skill that holds an enemy reference, a layer mask built from the Enemy layer
 * name, and an empty two-id method.
 */
using data;
using Enemy;
using game;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace skill
{
    public class EnemyHeTi_Skill : BaseSkill
    {
        private BaseEnemy baseEnemy;
        private LayerMask layerMask = LayerMask.NameToLayer("Enemy");

        public void FindHeTi(string anotherId, string summonId)
        {

        }
    }
}
