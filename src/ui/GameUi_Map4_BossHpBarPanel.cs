using DG.Tweening;
using data;
using Enemy;
using plug;
using so;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// The screen hp bar of the 4-5 boss once it has turned crazy (its world bar is put away
    /// then). InitHp shows the bar at the boss's hp and from then on the bar follows the crazy
    /// boss's hp: "HpBar/Hp" jumps to each new value and "HpBar/Blank" trails it over 0.3 s.
    /// </summary>
    public class GameUi_Map4_BossHpBarPanel : SingletonPanel<GameUi_Map4_BossHpBarPanel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;

        private readonly Image hpImage;
        private readonly Image blankImage;

        private Tween blankTween;

        /// <summary>
        /// The damageable of the boss the bar follows, or null.
        /// </summary>
        private Damageable bossDamageable;

        public static GameUi_Map4_BossHpBarPanel Load() => Create(SingletonSo<RefrenceSO>.Instance.GameUi_Map4_BossHpBarPanelObj);

        public GameUi_Map4_BossHpBarPanel(Transform trans) : base(trans)
        {
            hpImage = trans.Find("HpBar/Hp").GetComponent<Image>();
            blankImage = trans.Find("HpBar/Blank").GetComponent<Image>();
        }

        /// <summary>
        /// Shows the bar at curHp of maxHp and follows the crazy boss from now on.
        /// </summary>
        public void InitHp(int curHp, int maxHp)
        {
            Follow(FindCrazyBoss());
            blankTween?.Kill();
            hpImage.fillAmount = (float)curHp / maxHp;
            blankImage.fillAmount = hpImage.fillAmount;
            Show();
        }

        private static Map_4_Boss FindCrazyBoss()
        {
            foreach (BaseEnemy enemy in EnemyManager.Instance.enemyList)
            {
                if (enemy is Map_4_Boss boss && boss.isCrazy && boss.IsActive)
                {
                    return boss;
                }
            }
            return null;
        }

        private void Follow(Map_4_Boss boss)
        {
            RemoveListener();
            if (boss == null)
            {
                return;
            }
            bossDamageable = boss.enemyDamageable;
            bossDamageable.AddUpdateHpBarEvent(UpdateHp);
        }

        private void UpdateHp(DamageableHandle handle)
        {
            hpImage.fillAmount = (float)handle.CurHp / handle.MaxHp;
            blankTween?.Kill();
            blankTween = DOTween.To(() => blankImage.fillAmount, x => blankImage.fillAmount = x, hpImage.fillAmount, 0.3f)
                .SetEase(Ease.Linear);
        }

        public void PanelHide()
        {
            RemoveListener();
            Hide();
        }

        public override void RemoveListener()
        {
            if (bossDamageable != null)
            {
                bossDamageable.RemoveUpdateHpBarEvent(UpdateHp);
                bossDamageable = null;
            }
        }
    }
}
