using DG.Tweening;
using data;
using game;
using other;
using so;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The map 3 skill bar (Map3Thing's skills bought with level points). "Panel" holds a button
    /// for each skill (Skill_IceMissile, Skill_Bomb, Skill_Sniper, Skill_CoinBox, Skill_Team, each
    /// with a "Lock" child shown while the points do not reach its cost) and the level point pips
    /// ("LevelPoint", one child a point, each lit by its "Light" child). MoveOutPanel slides the
    /// bar onto the screen, MoveInPanel slides it away while a skill's target is being chosen.
    /// "Sniper" is the sniper skill's scope: shown while the sniper aims, it follows the cursor and
    /// plays its shot (Trigger) when it fires.
    /// </summary>
    public class GameUi_Map3_SkillPanel : SingletonPanel<GameUi_Map3_SkillPanel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;

        /// <summary>
        /// How far the bar moves off the screen, downward.
        /// </summary>
        private readonly Vector2 hideOffset = new Vector2(0, -300);

        private readonly float moveTime = 0.3f;

        private readonly RectTransform panel;
        private readonly Vector2 showPos;
        private readonly Vector2 hidePos;

        /// <summary>
        /// The slide running now; a new move stops it.
        /// </summary>
        private Tween moveTween;

        private readonly UiEvent iceMissileBtn;
        private readonly UiEvent bombBtn;
        private readonly UiEvent sniperBtn;
        private readonly UiEvent coinBoxBtn;
        private readonly UiEvent teamBtn;

        private readonly Transform levelPoint;

        private readonly RectTransform sniper;
        private readonly Animator sniperAnimator;

        public static GameUi_Map3_SkillPanel Load() => Create(SingletonSo<RefrenceSO>.Instance.GameUi_Map3_SkillPanelObj);

        public GameUi_Map3_SkillPanel(Transform trans) : base(trans)
        {
            panel = trans.Find("Panel") as RectTransform;
            showPos = panel.anchoredPosition;
            hidePos = showPos + hideOffset;
            panel.anchoredPosition = hidePos;

            iceMissileBtn = panel.Find("Skill_IceMissile").GetComponent<UiEvent>();
            bombBtn = panel.Find("Skill_Bomb").GetComponent<UiEvent>();
            sniperBtn = panel.Find("Skill_Sniper").GetComponent<UiEvent>();
            coinBoxBtn = panel.Find("Skill_CoinBox").GetComponent<UiEvent>();
            teamBtn = panel.Find("Skill_Team").GetComponent<UiEvent>();

            iceMissileBtn.clickAction = ClickIceMissile;
            bombBtn.clickAction = ClickBomb;
            sniperBtn.clickAction = ClickSniper;
            coinBoxBtn.clickAction = ClickCoinBox;
            teamBtn.clickAction = ClickTeam;

            levelPoint = panel.Find("LevelPoint");

            sniper = trans.Find("Sniper") as RectTransform;
            sniperAnimator = sniper.GetComponent<Animator>();
            sniper.gameObject.SetActive(false);
        }

        #region 技能按钮

        private void ClickIceMissile()
        {
            if (Map3Thing.Instance.isIceMissileCanUse)
            {
                Map3Thing.Instance.UseSkill_IceMissile();
            }
        }

        private void ClickBomb()
        {
            if (Map3Thing.Instance.isBombCanUse)
            {
                Map3Thing.Instance.UseSkill_Bomb();
            }
        }

        private void ClickCoinBox()
        {
            if (Map3Thing.Instance.isCoinBoxCanUse)
            {
                Map3Thing.Instance.UseSkill_CoinBox();
            }
        }

        private void ClickTeam()
        {
            if (Map3Thing.Instance.isTeamCanUse)
            {
                Map3Thing.Instance.UseSkill_SummonTeam();
            }
        }

        /// <summary>
        /// The scope comes up at the cursor; Map3Thing lets it fire a moment later.
        /// </summary>
        private void ClickSniper()
        {
            if (!Map3Thing.Instance.isSniperCanUse)
            {
                return;
            }

            Map3Thing.Instance.UseSkill_Sniper();
            sniper.gameObject.SetActive(true);
            sniperAnimator.Play(AnimaHash.state_Idle, 0, 0);
            SniperFollowCursor();
            Map3Thing.Instance.CheckSkill_Sniper();
        }

        #endregion

        /// <summary>
        /// Shows only the buttons of the skills this level allows, in Map3Thing's argument order.
        /// </summary>
        public void CheckSkillEnable(bool iceMissile, bool bomb, bool sniper, bool coinBox, bool team)
        {
            iceMissileBtn.gameObject.SetActive(iceMissile);
            bombBtn.gameObject.SetActive(bomb);
            sniperBtn.gameObject.SetActive(sniper);
            coinBoxBtn.gameObject.SetActive(coinBox);
            teamBtn.gameObject.SetActive(team);
        }

        /// <summary>
        /// The points to spend changed: each button is locked while its skill is not affordable.
        /// </summary>
        public void UpdateSkillPoint(int point)
        {
            SetLock(iceMissileBtn, Map3Thing.Instance.isIceMissileCanUse);
            SetLock(bombBtn, Map3Thing.Instance.isBombCanUse);
            SetLock(sniperBtn, Map3Thing.Instance.isSniperCanUse);
            SetLock(coinBoxBtn, Map3Thing.Instance.isCoinBoxCanUse);
            SetLock(teamBtn, Map3Thing.Instance.isTeamCanUse);
        }

        private static void SetLock(UiEvent btn, bool canUse)
        {
            btn.transform.Find("Lock").gameObject.SetActive(!canUse);
        }

        /// <summary>
        /// Lights the first point pips: point 3 lights pips 0, 1 and 2; points past the pip count
        /// light them all.
        /// </summary>
        public void UpdateLevelPoint(int point)
        {
            for (int i = 0; i < levelPoint.childCount; i++)
            {
                levelPoint.GetChild(i).Find("Light").gameObject.SetActive(i < point);
            }
        }

        /// <summary>
        /// Brings the bar onto the screen.
        /// </summary>
        public void MoveOutPanel()
        {
            Show();
            moveTween?.Kill();
            moveTween = panel.DOAnchorPos(showPos, moveTime);
            Level_Audio_Map_3.Map3_Instance.Map_3_Ui_OpenFx.PlayClip();
        }

        /// <summary>
        /// Takes the bar off the screen while a skill's target is chosen.
        /// </summary>
        public void MoveInPanel()
        {
            moveTween?.Kill();
            moveTween = panel.DOAnchorPos(hidePos, moveTime);
            Level_Audio_Map_3.Map3_Instance.Map_3_Ui_HideFx.PlayClip();
        }

        /// <summary>
        /// Puts the bar off the screen at once (before play starts).
        /// </summary>
        public void PanelHide()
        {
            moveTween?.Kill();
            panel.anchoredPosition = hidePos;
        }

        /// <summary>
        /// Keeps the aiming scope on the cursor.
        /// </summary>
        public void SniperFollowCursor()
        {
            sniper.position = GameCursor.UiPosition;
        }

        /// <summary>
        /// The sniper fired: the scope plays its shot and goes.
        /// </summary>
        public void UseSniperSkill()
        {
            sniperAnimator.PlayAnim(AnimaHash.state_Trigger, () => { sniper.gameObject.SetActive(false); });
        }

        /// <summary>
        /// Aiming was given up: the scope goes and the bar comes back.
        /// </summary>
        public void CancelSniper()
        {
            sniper.gameObject.SetActive(false);
            MoveOutPanel();
        }
    }
}
