/*
 * A cooldown gate. A passing check locks it, and a delay on the given MonoBehaviour unlocks it
 * after minCd seconds and fires OnComplete.
 */
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class CdLocker
    {
        public UnityAction OnComplete;
        
        private float minCd;

        public bool IsLock => isLock;
        private bool isLock = false;

        private MonoBehaviour mono;

        public CdLocker(float minCd, MonoBehaviour mono)
        {
            this.minCd = minCd;
            this.mono = mono;
        }

        /// <summary>
        /// Clears the lock without cancelling a running delay, so Complete still fires OnComplete
        /// when that delay ends.
        /// </summary>
        public void Reset()
        {
            isLock = false;
        }

        /// <summary>
        /// Returns false while locked; otherwise it locks and starts the cooldown. AutoCheck
        /// behaves the same way through RunCd.
        /// </summary>
        public bool CheckPass() //检测是否满足条件 用于if判断直接使用
        {
            if (isLock)
                return false;
            
            isLock = true;
            mono.DelayExecute(minCd, Complete);
            
            return true;
        }
        
        public bool AutoCheck() //该方法自动检测 满足条件会运行cd
        {
            if (isLock)
                return false;
            
            RunCd();

            return true;
        }
        
        /// <summary>
        /// Locks again and starts another delay even if one is already running.
        /// </summary>
        public void RunCd() //方法自动运行cd，无需在条件中判断。一般在跑cd之前有一定使用次数等条件。
        {
            isLock = true;
            mono.DelayExecute(minCd, Complete);
        }

        private void Complete()
        {
            isLock = false;
            
            OnComplete?.Invoke();
        }
    }
}
