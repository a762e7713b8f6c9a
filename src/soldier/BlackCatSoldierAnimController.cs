using System.Collections.Generic;
using game;
using UnityEngine;

namespace soldier
{
    /// <summary>
    /// Animator states of the black cat hero's summoned dogs and cats: the base soldier map plus
    /// their appearing and their transform, both of which play to their end.
    /// </summary>
    public class BlackCatSoldierAnimController : SoldierAnimController
    {
        private static readonly int state_Transform = Animator.StringToHash("Transform");

        public BlackCatSoldierAnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            base.SetStateDic();
            animStateHashDic.Add(SoldierState.Appear, AnimaHash.state_Appear);
            animStateHashDic.Add(SoldierState.Transform, state_Transform);
            AddLockState(SoldierState.Appear);
            AddLockState(SoldierState.Transform);
        }

        /// <summary>
        /// Besides the base rules, the transform may cut into an attack or the appearing.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            if (base.ForceChangeState(newState))
                return true;

            switch (CurState)
            {
                case SoldierState.Dead:
                case SoldierState.GameOver:
                    return false;
            }

            return newState == (int)SoldierState.Transform;
        }
    }
}
