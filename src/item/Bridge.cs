/*
 * Bridge powered by two electric keepers. Each keeper reports its level, and the sum is pushed to
 * the bridge's own ElectricPower. At frame end, full power moves the bridge from Idle or Disabled
 * to Active, and losing full power moves Active or Attack to Disabled. Animator callbacks keep the
 * cycle going, repeating Attack while powered and settling Disabled into Active or Idle.
 * AttackTrigger applies damage through the Gozilla damager.
 */
using data;
using game.Other;
using other;
using plug;
using so;
using soldier;
using UnityEngine;

namespace item
{
    public class Bridge : SceneGo,IAnimatorController,IPlug
    {
        [SerializeField]
        private FxAudioSourceClip openFx;

        [SerializeField]
        private FxAudioSourceClip atkFx;
    
        [SerializeField]
        private DamagerParameter damagerParameter;
        

        [SerializeField]
        private Electric_TowerPickableKeeper keeper_1;
        [SerializeField]
        private Electric_TowerPickableKeeper keeper_2;
        private ElectricPower electricPower;
        
        public BridgeState CurState { get => bridgeAnimController.CurState;
            set => bridgeAnimController.SetAnim(value); }

        private BridgeAnimController bridgeAnimController;
        
        private Item_Gozilla_Damager damager;
        
        private int topLevel;
        private int bottomLevel;
        

        protected override void Awake()
        {
            base.Awake();
            bridgeAnimController = new BridgeAnimController(this);
            CurState = BridgeState.Idle;

            DamagerRealize damagerRealize = new DamagerRealize(this, damagerParameter);
            damager = new Item_Gozilla_Damager(damagerRealize,this);

            electricPower = transform.Find("Power").GetComponent<ElectricPower>();
            // Keeper hookup is deferred by 0.1 after Awake. Each level callback is registered
            // before that keeper's level is set to 0.
            this.DelayExecute(0.1f, () =>
            {
                keeper_1.electricPower.SetLevelUpdateAction(TopLevelUpdate);
                keeper_1.electricPower.SetLevel(0);
                keeper_2.electricPower.SetLevelUpdateAction(BottomLevelUpdate);
                keeper_2.electricPower.SetLevel(0);
            });
        }

        private void  TopLevelUpdate(int level)
        {
            topLevel = level;
            LevelUpdate();
        }

        private void BottomLevelUpdate(int level)
        {
            bottomLevel = level;
            LevelUpdate();
        }

        /// <summary>
        /// The bridge level is the sum of both keepers, for example top 1 plus bottom 2 gives 3.
        /// The state checks test opposite conditions, so at most one applies. Attack is left alone
        /// when power becomes full, and Idle is left alone when it drops.
        /// </summary>
        private void LevelUpdate()
        {
            electricPower.SetLevel(topLevel + bottomLevel);
            this.FrameEndExecute(() =>
            {
                if (electricPower.isFullPower)
                {
                    switch (CurState)
                    {
                        case BridgeState.Idle:
                        case BridgeState.Disabled:
                            CurState = BridgeState.Active;
                            break;
                    }
                }

                if (!electricPower.isFullPower)
                {
                    switch (CurState)
                    {
                        case BridgeState.Attack:
                        case BridgeState.Active:
                            CurState = BridgeState.Disabled;
                            break;
                    }
                }
            });
        }

        private void PlayOpenAudio()
        {
            openFx.PlayClip();
        }
        
        private void PlayAtkAudio()
        {
            
        }

        private void AttackTrigger()
        {
            damager.CauseDamage();
        }
        
        
        
        public void AnimatorStateEnter()
        {
            switch (CurState)
            {
                case BridgeState.Attack:
                    atkFx.PlayClip();
                    // Three attack sounds play 0.91 apart, the first one immediately.
                    this.DelayExecute(0.91f,()=> 
                    {
                        atkFx.PlayClip();
                        this.DelayExecute(0.91f,()=>
                        {
                            atkFx.PlayClip();
                        });
                    });
                    break;
                case BridgeState.Disabled:
                    break;
            }
        }
        
        /// <summary>
        /// Disabled recovers to Active if power has returned and to Idle otherwise. Active and
        /// Attack chain into Attack while full power holds, so attacks repeat each cycle, and they
        /// drop to Disabled when it does not.
        /// </summary>
        public void AnimatorStateComplete()
        {
            switch (CurState)
            {
                case BridgeState.Disabled:
                    CurState = (electricPower.isFullPower? BridgeState.Active: BridgeState.Idle);
                    break;
                case BridgeState.Active:
                case BridgeState.Attack:
                    CurState = (!electricPower.isFullPower? BridgeState.Disabled : BridgeState.Attack);
                    break;
            }
        }
    }
}
