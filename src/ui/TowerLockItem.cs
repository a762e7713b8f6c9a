using data;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The lock over a tower's icon. It shows while the tower is locked (its Animator in
    /// LockerState.Locked) and is hidden once unlocked; clicking the locked tower plays Lock_Click.
    /// </summary>
    public class TowerLockItem : MonoBehaviour
    {
        private Animator animator;
        private string towerName;
        private bool isLock;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Takes the tower this lock belongs to and shows its lock state.
        /// </summary>
        public void SetTowerName(string towerName)
        {
            this.towerName = towerName;
            CheckLockState(LocalTowerDataDic.LocalTowerData(towerName));
        }

        public void CheckLockState(LocalTowerData localTowerData)
        {
            isLock = !localTowerData.isUnLock;
            gameObject.SetActive(isLock);
            if (isLock)
            {
                PlayState(LockerState.Locked);
            }
        }

        public void Click()
        {
            if (!isLock) return;
            PlayState(LockerState.Lock_Click);
        }

        private void PlayState(LockerState state)
        {
            animator.Play(Animator.StringToHash(state.ToString()), 0, 0);
        }
    }
}
