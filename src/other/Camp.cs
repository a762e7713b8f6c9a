using game.manager;
using item;
using so;
using ui;
using UnityEngine;

namespace other
{
    /// <summary>
    /// A villagers' camp of level 1-5. Once the villagers rise (SetTrigger) it shows its CampUi:
    /// each click that the coins cover pays price and sends one more villager soldier of
    /// soldierData to the camp's rally point, up to maxCount; then the camp is at its max and the
    /// button turns into the soldier's mark. The camp plays Idle, Active (risen) and Skill (max)
    /// on its animator.
    /// </summary>
    public class Camp : MonoBehaviour
    {
        [SerializeField] private int price = 50;
        [SerializeField] private int maxCount = 3;
        [SerializeField] private SoldierData soldierData;
        [SerializeField] private Transform uiPoint;
        [SerializeField] private Transform flagPoint;

        private Animator animator;
        private CampUi campUi;
        private Flag flag;
        private int count;

        public CampState curState { get; private set; }

        public bool isMax => count >= maxCount;

        private void Awake()
        {
            animator = GetComponent<Animator>();
            ChangeState(CampState.Idle);
        }

        public void SetTrigger()
        {
            if (campUi == null)
            {
                flag = new Flag(flagPoint.position);
                campUi = CampUi.Lode();
                campUi.SetCamp(this, price, soldierData, uiPoint.position, Recruit);
            }
            if (!isMax)
            {
                ChangeState(CampState.Active);
            }
            campUi.SetActive(true);
        }

        private void Recruit()
        {
            if (isMax) return;
            var coinManager = Class_Singleton<CoinManager>.Instance;
            if (!coinManager.CheckCoinEnough(price)) return;
            coinManager.CoinConsume(price);
            count++;
            flag.AddSoldier(soldierData);
            if (isMax)
            {
                ChangeState(CampState.Skill);
                campUi.OnMax();
            }
        }

        private void ChangeState(CampState state)
        {
            curState = state;
            animator.Play(Animator.StringToHash(state.ToString()), 0, 0);
        }
    }
}
