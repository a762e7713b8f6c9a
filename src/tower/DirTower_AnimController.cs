/*
 * Adds a facing direction: SetDir stores a new direction and replays the current state, unless
 * LockDir refuses it, which by default happens only when the direction is unchanged.
 */
using UnityEngine;

namespace tower
{
    public abstract class DirTower_AnimController : TowerAnimController
    {
        public int curDir { get; protected set; }

        protected DirTower_AnimController(BaseTower tower) : base(tower)
        {
        }

        public virtual void SetDir(int dir)
        {
            if (LockDir(dir))
                return;
            curDir = dir;
            ChangeState(curState);
        }

        protected virtual bool LockDir(int dir)
        {
            return dir == curDir;
        }
    }
}
