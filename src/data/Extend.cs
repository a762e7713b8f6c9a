/*
 * Describes a summon as a formation plus a character list that may hold null slots. SpawnExtension
 * converts it to EnemySpawnData by keeping only the enemy entries.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using other;
using so;
using UnityEngine;

#nullable enable
namespace data
{
    [Serializable]
    public class SummonData
    {
        public FormationType formationType;
        public List<BaseCharacterData?> charaters;
        public SummonData()
        {
            // Starts with one null slot and Single, which matches the count rule that ListChange
            // applies.
            charaters = new List<BaseCharacterData?>() { null };
            formationType = FormationType.Single;
        }
        public float offset;
        void ResetList()
        {
            charaters.ResetList(formationType);
        }
        void ListChange()
        {
            // A count of 0 or 1 gives Single, and 3 or more gives AntiTriangle. Exactly 2 keeps
            // the previous formation. The list is then passed to ResetList with the resulting
            // formation.
            if (charaters!.Count <= 1)
            {
                formationType = FormationType.Single;
            }
            else if (charaters!.Count >= 3)
            {
                formationType = FormationType.AntiTriangle;
            }
            charaters.ResetList(formationType);

        }
        public static void ChangeSoldierSummonData(SummonData data, Func<SoldierData, SoldierData> action)
        {
            foreach (var character in data.charaters)
            {
                // The pattern match skips null slots and characters that are not SoldierData.
                if (character is SoldierData soldierData)
                {
                    soldierData = action(soldierData);
                }
            }
        }
    }
    public static class SpawnExtension
    {

        /// <summary>
        /// Copies formation and offset unchanged and fills a new list with only the EnemyData
        /// entries, in order. For example, [null, enemy A, soldier B, enemy C] gives [A, C]. A null
        /// data throws NullReferenceException.
        /// </summary>
        public static EnemySpawnData ToEnemySpawnData(this SummonData data)
        {
            EnemySpawnData spawnData = new EnemySpawnData();
            spawnData.formationType = data.formationType;
            spawnData.enemyDatas = new List<EnemyData>();
            foreach (var character in data.charaters.FindAll(characterData => characterData is EnemyData))
            {
                spawnData.enemyDatas.Add(character as EnemyData);
            }
            spawnData.offset = data.offset;
            return spawnData;
        }




    }
}
