/*
 * Pooled mirror that holds a soldier and damages it over time. RootSoldier places it half a unit
 * below the soldier's feet and freezes the soldier. It then repeatedly deals damage through the
 * wizard's enemy damager until the state turns Destroy. When the soldier dies, the mirror reaches
 * Destroy, or the soldier gains control immunity, the freeze is lifted and Complete is called.
 */
using soldier;
using UnityEngine;

namespace other
{
    public class CrazyWizardMirror : WizardMirror
    {
        public static CrazyWizardMirror LoadCrazyWizardMirror()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<CrazyWizardMirror>("CrazyWizardMirror", "Prefab/Other/Items/CrazyWizardMirror", 1);
        }

        public virtual void RootSoldier(BaseSoldier rootSoldier, plug.SkillCauseDamager skillCauseDamager)
        {
            transform.position = rootSoldier.FeetPos + Vector3.down * 0.5f;      

            curTime = rootTime;

            curState = SpiderGirlEgg_State.Appear;
            rootSoldier.StatusContainer.AddAbnormal(StateType.Freeze);

            this.LoopDelayExecute(1, 10,()=> curState == SpiderGirlEgg_State.Destroy, (index)=> { wizard.enemyDamager.CauseDamage(skillCauseDamager, rootSoldier.soldierDamageable); });

            this.WaitExecute(() => !rootSoldier.soldierDamageable.isAlive || curState == SpiderGirlEgg_State.Destroy || rootSoldier.StatusContainer.ImmunityControl, () => { rootSoldier.StatusContainer.RemoveAbnormal(StateType.Freeze); Complete(); });

        }
    }
}
