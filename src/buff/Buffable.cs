/*
 * Per-object buff registry. Unstackable buffs are kept one per concrete type; stackable buffs are
 * kept as a list per type. The add methods create the buff via Activator and register it before
 * calling Init. Removal by type goes through the buff's DestroyBuff, while the overloads that take
 * a buff instance only drop its dictionary entry. Both pooling hooks clear every buff.
 */
using System;
using System.Collections.Generic;
using data;
using plug;
using UnityEngine;

namespace buff
{
    public class Buffable : AbstractComponent
    {
        public EffectTag EffectTag;
        /// <summary>
        /// Keyed by exact runtime type, so a subclass is stored and looked up separately from its
        /// base type.
        /// </summary>
        private Dictionary<Type, UnstackableBuff> UnstackableBuffDic = new Dictionary<Type, UnstackableBuff>();
        /// <summary>
        /// Keys are never removed, only lists emptied, so HadStackableBuff can be true while the
        /// count is 0.
        /// </summary>
        private Dictionary<Type, List<StackableBuff>> StackableBuffDic = new Dictionary<Type, List<StackableBuff>>();

        public Buffable(other.SceneGo go) : base(go)
        {
        }

        /// <summary>
        /// Cleared on both pop and push, so buffs do not carry over between pooled uses.
        /// </summary>
        public override void OnPopGo()
        {
            ClearAllBuff();
        }

        public override void OnPushGo()
        {
            ClearAllBuff();
        }

        /// <summary>
        /// 是否存在Buff
        /// </summary>
        public bool HadUnstackableBuff<T>() where T : UnstackableBuff
        {
            var buffType = typeof(T);
            return HadUnstackableBuff(buffType);
        }

        private bool HadUnstackableBuff(Type buffType)
        {
            return UnstackableBuffDic.ContainsKey(buffType);
        }

        /// <summary>
        /// 获取Buff
        /// </summary>
        public T GetUnstackableBuff<T>() where T : UnstackableBuff
        {
            var buffType = typeof(T);
            // Returns null when the type is absent.
            return HadUnstackableBuff(buffType) ? UnstackableBuffDic[buffType] as T : null;
        }

        public T AddUnstackableBuff<T>(other.ASGo giver) where T : UnstackableBuff
        {
            var buffType = typeof(T);
            // Adding an existing type returns the live instance without re-initialising it, so the
            // new giver is not recorded.
            if (HadUnstackableBuff(buffType)) return UnstackableBuffDic[buffType] as T;
            // Activator needs a public parameterless constructor; a null result logs an error and
            // returns null without registering anything.
            var buff = Activator.CreateInstance(buffType) as UnstackableBuff;
            if (buff == null)
            {
                Debug.LogError("not a buff type");
                return null;
            }

            // The buff is registered before Init, so lookups made during Init already see it.
            UnstackableBuffDic.Add(buff.GetType(), buff);
            return buff.Init(this, giver) as T;
        }

        /// <summary>
        /// Drops only the dictionary entry and does not destroy the buff.
        /// </summary>
        public void RemoveUnstackableBuff(UnstackableBuff buff)
        {
            var buffType = buff.GetType();
            if (!HadUnstackableBuff(buffType)) return;
            UnstackableBuffDic.Remove(buffType);
        }

        /// <summary>
        /// Removes through DestroyBuff, unlike the instance overload above, which only drops the
        /// entry.
        /// </summary>
        public void RemoveUnstackableBuff<T>() where T : UnstackableBuff
        {
            var buffType = typeof(T);
            if (!HadUnstackableBuff(buffType)) return;
            UnstackableBuffDic[buffType].DestroyBuff();
        }


        public bool HadStackableBuff<T>() where T : StackableBuff
        {
            var buffType = typeof(T);
            return HadStackableBuff(buffType);
        }

        private bool HadStackableBuff(Type buffType)
        {
            return StackableBuffDic.ContainsKey(buffType);
        }

        /// <summary>
        /// A new instance is appended on every call, so each call becomes its own stack even from
        /// the same giver.
        /// </summary>
        public T AddStackableBuff<T>(other.ASGo giver) where T : StackableBuff
        {
            var buffType = typeof(T);
            if (!HadStackableBuff(buffType))
            {
                StackableBuffDic.Add(buffType,new List<StackableBuff>());
            }

            var buff = Activator.CreateInstance(buffType) as StackableBuff;
            if (buff == null)
            {
                Debug.LogError("not a buff type");
                return null;
            }
            StackableBuffDic[buffType].Add(buff);
            return buff.Init(this, giver) as T;
        }

        public int GetStackableBuffCount<T>() where T : StackableBuff
        {
            var buffType = typeof(T);
            // Returns zero when the type was never added or its list has been emptied.
            return !HadStackableBuff(buffType) ? 0 : StackableBuffDic[buffType].Count;
        }

        /// <summary>
        /// Destroys the oldest stack, since stacks are appended in the order they were added.
        /// </summary>
        public void RemoveFirstStackableBuff<T>() where T : StackableBuff
        {
            var buffType = typeof(T);
            if (!HadStackableBuff(buffType) || StackableBuffDic[buffType].Count == 0) return;
            // An emptied list keeps its key, so the count is checked before index 0.
            StackableBuffDic[buffType][0].DestroyBuff();
        }

        /// <summary>
        /// 移除Buff，可根据给予者
        /// </summary>
        public void RemoveStackableBuff<T>(other.ASGo giver) where T : StackableBuff
        {
            var buffType = typeof(T);
            if (!HadStackableBuff(buffType)) return;
            // Backward iteration keeps the unvisited lower indices valid if destroying a buff
            // removes it from this list.
            for (int i = StackableBuffDic[buffType].Count-1; i >= 0 ; i--)
            {
                // The giver is compared by reference; a null giver matches stacks added with null.
                if (StackableBuffDic[buffType][i].buffGiver == giver)
                {
                    StackableBuffDic[buffType][i].DestroyBuff();
                }
            }
        }

        public void RefreshStackableBuffTime<T>() where T : StackableBuff
        {
            var buffType = typeof(T);
            if (!HadStackableBuff(buffType)) return;
            // Calls RefreshBuff on every stack; foreach would throw if a refresh changed this
            // list.
            foreach (var buff in StackableBuffDic[buffType])
            {
                buff.RefreshBuff();
            }
        }

        /// <summary>
        /// Drops only the list entry and does not destroy the buff.
        /// </summary>
        public void RemoveStackableBuff(StackableBuff buff)
        {
            var buffType = buff.GetType();
            if (!HadStackableBuff(buffType)) return;
            if (StackableBuffDic[buffType].Contains(buff))
            {
                StackableBuffDic[buffType].Remove(buff);
            }
        }

        public void RemoveStackableBuff<T>() where T : StackableBuff
        {
            var buffType = typeof(T);
            if (!HadStackableBuff(buffType)) return;
            for (int i = StackableBuffDic[buffType].Count-1; i >= 0 ; i--)
            {
                StackableBuffDic[buffType][i].DestroyBuff();
            }

            // Clear empties the list even if DestroyBuff leaves entries behind; the key stays, so
            // HadStackableBuff remains true.
            StackableBuffDic[buffType].Clear();
        }


        public void ClearAllBuff()
        {
            // Keys are copied first, so entries removed during DestroyBuff cannot invalidate the
            // enumeration.
            var keys =
                new List<Type>(UnstackableBuffDic.Keys);
            for (int i = keys.Count-1; i >= 0; i--)
            {
                UnstackableBuffDic[keys[i]].DestroyBuff();
            }

            foreach (var list in StackableBuffDic.Values)
            {
                for (int i = list.Count-1; i >= 0 ; i--)
                {
                    list[i].DestroyBuff();
                }

                // Lists stay as empty dictionary values, so their keys remain after clearing.
                list.Clear();
            }
        }
    }
}
