/*
 * Manages skill points and five map skills: ice missile, coin box, bomb, team summon and sniper.
 * Points are clamped to 0–5. They start at startPoint, rise by 2 on each WaveChange event and by
 * whatever GivePoint receives, and every change refreshes the skill panel. Each UseSkill_ method
 * sets SkillState and calls EnterCheck with an icon, a targeting predicate and an action.
 * MoveCursor tracks targetPos, Click runs the action when the predicate holds, and SkillComplete
 * or SkillCancle restores the normal input. The sniper's predicate stays false until
 * CheckSkill_Sniper enables it.
 */
using System;
using buff;
using Enemy;
using game;
using game.Bullet;
using item;
using plug;
using so;
using ui;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;

namespace other
{
    public class Map3Thing : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the most recently awoken instance.
        /// </summary>
        public static Map3Thing Instance;

        [SerializeField] int startPoint;


        [Header("skill_IceMissile")] [SerializeField]
        bool skill_IceMissile_Enable = true;

        [SerializeField] int skill_IceMissile_Cost = 1;
        [SerializeField] Sprite skill_IceMissile_Icon;

        [SerializeField] private BulletData iceMissile;
        [SerializeField] private DamagerParameter iceMissileDamagerParameter;
        private SkillCauseDamager iceMissileDamager;


        [Header("skill_CoinBox")] [SerializeField]
        bool skill_CoinBox_Enable = true;

        [SerializeField] int skill_CoinBox_Cost = 2;
        [SerializeField] int skill_GiveCoin = 100;
        [SerializeField] Sprite skill_CoinBox_Icon;
        [SerializeField] Map3_Helicopter helicopter;

        [Header("skill_Bomb")] [SerializeField]
        bool skill_Bomb_Enable = true;

        [SerializeField] int skill_Bomb_Cost = 3;
        [SerializeField] float skill_StunTime = 3f;
        [SerializeField] Sprite skill_Bomb_Icon;
        [SerializeField] private DamagerParameter bombDamagerParameter;
        private SkillCauseDamager bombDamager;


        [Header("skill_Team")] [SerializeField]
        bool skill_Team_Enable = true;

        [SerializeField] int skill_Team_Cost = 4;
        [SerializeField] Sprite skill_Team_Icon;
        [SerializeField] Transform summonPos;
        [SerializeField] SoldierData soldierYellow;
        [SerializeField] SoldierData soldierBlue;
        [SerializeField] SoldierData soldierRed;


        [Header("skill_Sniper")] [SerializeField]
        bool skill_Sniper_Enable = true;

        [SerializeField] int skill_Sniper_Cost = 5;
        [SerializeField] Sprite skill_Sniper_Icon;
        [SerializeField] private DamagerParameter sniperDamagerParameter;
        private SkillCauseDamager sniperDamager;
        private bool isSniperSkillEnable;


        [Header("Other")] [SerializeField] private SingleDamagerGo singleDamagerGo;

        private int _skillPoint;

        /// <summary>
        /// !(skillPoint &lt; cost) means skillPoint &gt;= cost. With points capped at 5, the
        /// default sniper cost of 5 needs a full bar.
        /// </summary>
        public bool isIceMissileCanUse => skill_IceMissile_Enable && !(skillPoint < skill_IceMissile_Cost);
        public bool isCoinBoxCanUse => skill_CoinBox_Enable && !(skillPoint < skill_CoinBox_Cost);
        public bool isBombCanUse => skill_Bomb_Enable && !(skillPoint < skill_Bomb_Cost);
        public bool isTeamCanUse => skill_Team_Enable && !(skillPoint < skill_Team_Cost);
        public bool isSniperCanUse => skill_Sniper_Enable && !(skillPoint < skill_Sniper_Cost);


        /// <summary>
        /// True while a skill is being targeted; MoveCursor, Click and Cancel ignore input
        /// otherwise.
        /// </summary>
        private bool isChecking;

        /// <summary>
        /// Last cursor world position. Skill actions read it when they fire.
        /// </summary>
        private Vector3 targetPos;


        /// <summary>
        /// Set by EnterCheck and cleared by SkillComplete and SkillCancle.
        /// </summary>
        private Func<bool> canUse;
        private UnityAction useSkill;

        public SingleDamagerGo SingleDamagerGo => singleDamagerGo;

        private int skillPoint
        {
            get => _skillPoint;
            set
            {
                // LevelPointUpdate gets the unclamped value. From 4, adding 2 calls
                // LevelPointUpdate(4, 6) but stores 5.
                LevelPointUpdate(_skillPoint, value);

                if (value >= 5)
                {
                    _skillPoint = 5;
                }
                else if (value <= 0)
                {
                    _skillPoint = 0;
                }
                else
                {
                    _skillPoint = value;
                }

                // The skill panel always receives the clamped value.
                GameUi_Map3_SkillPanel.Instance.UpdateSkillPoint(_skillPoint);
            }
        }

        public Map3_Skill_State SkillState { get; private set; }

        protected void Awake()
        {
            Instance = this;

            SkillState = Map3_Skill_State.Disable;
            GameUi_Map3_SkillPanel.Load();

            Map3_Skill_InputAction.Instance.Map3_SkillRegisterAction(MoveCursor, Click, Cancel);
            Map3_Skill_InputAction.Instance.Enable(false);

            GameUi_Map3_SkillPanel.Instance.CheckSkillEnable(skill_IceMissile_Enable
                , skill_Bomb_Enable
                , skill_Sniper_Enable
                , skill_CoinBox_Enable
                , skill_Team_Enable);

            // Assigned through the setter so both panel displays start from startPoint, with
            // LevelPointUpdate called from 0.
            skillPoint = startPoint;

            helicopter.SetCoin(skill_GiveCoin);


            bombDamager = new SkillCauseDamager(bombDamagerParameter);
            sniperDamager = new SkillCauseDamager(sniperDamagerParameter);
            // Sniper damage ignores defence; the other two damagers keep their parameter settings.
            sniperDamager.isIgnoreDef = true;
            iceMissileDamager = new SkillCauseDamager(iceMissileDamagerParameter);

            // All skills deal damage through singleDamagerGo.Damager, which is set up at frame end
            // from the ice missile parameters.
            Mono_Extend.FrameEndExecute(this, () =>
            {
                singleDamagerGo.SetDamager(iceMissileDamagerParameter);
            });

            // Removed again in OnDestroy.
            SceneEventCenter.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        private void LevelPointUpdate(int pre, int cur)
        {
            if (cur > pre)
            {
                // Counts up one value per 0.1 s, starting with pre itself. From 1 to 3 it shows 1
                // at 0 s, 2 at 0.1 s and 3 at 0.2 s. Equal or lower values are shown at once.
                for (int i = pre; i <= cur; i++)
                {
                    var point = i;
                    Mono_Extend.DelayExecute(this, 0.1f * (i - pre),
                        () => { GameUi_Map3_SkillPanel.Instance.UpdateLevelPoint(point); });
                }

                return;
            }

            GameUi_Map3_SkillPanel.Instance.UpdateLevelPoint(cur);
        }


        void OnDestroy()
        {
            GameUi_Map3_SkillPanel.Instance.DestroyPanel();
            SceneEventCenter.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            // Every wave change grants 2 points, whatever the wave number.
            GivePoint(2);
        }

        public void GivePoint(int point)
        {
            skillPoint += point;
        }


        public void CheckSkillEnable()
        {
        }


        #region CoinBox

        public void UseSkill_CoinBox()
        {
            SkillState = Map3_Skill_State.Skill_CoinBox_Checking;
            // The target must be on a road. The cost is subtracted inside the action, so only when
            // Click fires it.
            EnterCheck(skill_CoinBox_Icon, IsRoad, () =>
            {
                Level_Audio_Map_3.Map3_Instance.skill_CoinBox_Audio.PlayClip();
                skillPoint -= skill_CoinBox_Cost;

                helicopter.FlyToTarget(targetPos);

                Debug.Log($"UseSkill_CoinBox");
            });
        }

        #endregion

        #region Bomb

        public void UseSkill_Bomb()
        {
            SkillState = Map3_Skill_State.Skill_Bomb_Checking;
            EnterCheck(skill_Bomb_Icon, IsRoad, () =>
            {
                skillPoint -= skill_Bomb_Cost;
                FxPlayer.PlayFx("Fx_Map3_MapSkill_Bomb", targetPos);

                Level_Audio_Map_3.Map3_Instance.skill_Bomb_Audio.PlayClip();


                // Copied because targetPos keeps following the cursor during the 1.53-second delay
                // before the blast.
                var bombPos = targetPos;
                Mono_Extend.DelayExecute(this, 1.53f, () =>
                {
                    var targets = bombDamager.FindAttackTargets(bombPos);
                    foreach (var target in targets)
                    {
                        // Bone enemies lose their bone before taking damage.
                        if (target.go is IBoneEnemy boneEnemy)
                        {
                            boneEnemy.boneEnemyDamageable.DestoryBone();
                        }

                        singleDamagerGo.Damager.CauseDamage(bombDamager, target);
                        (target.go as BaseCharacter)?.StatusContainer.AddAbnormal(StateType.Stun, skill_StunTime);
                    }

                    FadeFxPlayer.PlayFadeFx("Fx_Map3_MapSkill_Bomb_Shadow", bombPos, 0.2f, 2, 0);
                });


                Debug.Log($"UseSkill_Bomb");
            });
        }

        #endregion

        #region Sniper

        public void UseSkill_Sniper()
        {
            SkillState = Map3_Skill_State.Skill_Sniper_Checking;
            // Firing stays blocked until CheckSkill_Sniper sets this flag.
            isSniperSkillEnable = false;
            GameCursor.Instance.HideCursor();
            // Runs after EnterCheck in the same frame, so the checker is hidden for the sniper;
            // MoveCursor also skips FollowMouse in this state.
            Mono_Extend.FrameEndExecute(this,
                () => { SkillChecker.Instance.gameObject.SetActive(false); });
            EnterCheck(skill_Sniper_Icon, () => isSniperSkillEnable, () =>
            {
                Level_Audio_Map_3.Map3_Instance.skill_Sniper_Audio.PlayClip();

                SkillChecker.Instance.QuitCheck();

                skillPoint -= skill_Sniper_Cost;
                Debug.Log($"UseSkill_Sniper");


                GameUi_Map3_SkillPanel.Instance.UseSniperSkill();

                GameCursor.Instance.ShowCursor();
                var targets = sniperDamager.FindEnemyTargets(targetPos);
                // Each target is stunned for 1 second and then damaged, iterating from last to
                // first.
                for (int i = targets.Count - 1; i >= 0; i--)
                {
                    var enemy = targets[i];
                    enemy.StatusContainer.AddAbnormal(StateType.Stun, 1f);
                    singleDamagerGo.Damager.CauseDamage(sniperDamager, enemy.enemyDamageable);
                }
            });
        }


        public void CheckSkill_Sniper()
        {
            // After 0.1 s it re-enables skill input and allows firing. It then polls
            // StopCheckSniper, which moves the panel's sniper to the cursor on every poll until
            // targeting ends or the state changes.
            Mono_Extend.DelayExecute(this, 0.1f, () =>
            {
                Map3_Skill_InputAction.Instance.Enable();
                HeroSkill_InputAction.Instance.Enable(false);
                isSniperSkillEnable = true;
                isChecking = true;
                this.WaitExecute(StopCheckSniper);
            });
        }

        #endregion

        #region IceMissile

        public void UseSkill_IceMissile()
        {
            SkillState = Map3_Skill_State.Skill_IceMissile_Checking;
            EnterCheck(skill_IceMissile_Icon, IsRoad, () =>
            {
                Level_Audio_Map_3.Map3_Instance.skill_IceMissile_Audio.PlayClip();

                skillPoint -= skill_IceMissile_Cost;

                // A 50% chance shared by all three missiles.
                var toRight = Extend.RandomBy100Percent(50);

                // Points at 90, 210 and 330 degrees with 1.5. Each gets x jitter of ±0.2; the
                // first is shifted down 0.2–0.4 in y and the other two up 0.4–0.6.
                var point_1 = VectorThing.TrianglePoint(targetPos, 90f, 1.5f) +
                              new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, -0.2f));
                var point_2 = VectorThing.TrianglePoint(targetPos, 210f, 1.5f) +
                              new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(0.4f, 0.6f));
                var point_3 = VectorThing.TrianglePoint(targetPos, 330f, 1.5f) +
                              new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(0.4f, 0.6f));

                BulletManager.Instance.ShotMeteoriteBullet(iceMissile, point_1, toRight, singleDamagerGo.Damager,
                    OnBulletHit);

                // The second missile fires within 0–0.1 s and the third within 0.1–0.2 s, so their
                // order can vary.
                Mono_Extend.DelayExecute(this, Random.Range(0f, 0.1f), () =>
                {
                    BulletManager.Instance.ShotMeteoriteBullet(iceMissile, point_2, toRight, singleDamagerGo.Damager,
                        OnBulletHit);
                });

                Mono_Extend.DelayExecute(this, Random.Range(0.1f, 0.2f), () =>
                {
                    BulletManager.Instance.ShotMeteoriteBullet(iceMissile, point_3, toRight, singleDamagerGo.Damager,
                        OnBulletHit);
                });

                Debug.Log($"UseSkill_IceMissile");
            });
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            // Each hit adds the ice missile buff as unstackable to the object hit and starts it.
            damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_IceMissile>(singleDamagerGo).StartBuff();
        }

        #endregion

        #region SummonTeam

        public void UseSkill_SummonTeam()
        {
            SkillState = Map3_Skill_State.Skill_Team_Checking;
            EnterCheck(skill_Team_Icon, IsRoad, () =>
            {
                Level_Audio_Map_3.Map3_Instance.skill_Team_Audio.PlayClip();

                skillPoint -= skill_Team_Cost;

                // Moving summonPos places its first three children, which give the three flags'
                // positions.
                summonPos.position = targetPos;

                new Flag(summonPos.GetChild(0).position, soldierYellow, 0);
                new Flag(summonPos.GetChild(1).position, soldierRed, 0);
                new Flag(summonPos.GetChild(2).position, soldierBlue, 0);


                Debug.Log($"UseSkill_SummonTeam");
            });
        }

        #endregion

        public void EnterCheck(Sprite icon, Func<bool> canUse, UnityAction useSkill)
        {
            // Only skill-targeting input stays active while a target is chosen.
            Map3_Skill_InputAction.Instance.Enable();
            Ui_InputAction.Instance.Enable(false);
            HeroSkill_InputAction.Instance.Enable(false);

            isChecking = true;
            this.canUse = canUse;
            this.useSkill = useSkill;

            GameUi_Map3_SkillPanel.Instance.MoveInPanel();


            SkillChecker.Instance.EnterCheck(icon, canUse);
            SkillChecker.Instance.FollowMouse();
        }

        private void MoveCursor(InputAction.CallbackContext context)
        {
            if (!isChecking)
            {
                return;
            }

            // The sniper is left out so its checker does not follow the mouse.
            if (SkillState != Map3_Skill_State.Skill_Sniper_Checking)
            {
                SkillChecker.Instance.FollowMouse();
            }

            targetPos = GameCursor.worldPosition;
        }

        private void Click(InputAction.CallbackContext context)
        {
            // Only the Performed phase counts, so one press fires once.
            if (!isChecking || context.phase != InputActionPhase.Performed)
            {
                return;
            }

            // A click on an invalid target does nothing, and targeting continues.
            if (canUse != null && canUse())
            {
                // The state is reset before the action runs.
                SkillState = Map3_Skill_State.Disable;
                useSkill?.Invoke();
                GameUi_Map3_SkillPanel.Instance.MoveOutPanel();
                SkillComplete();
            }
        }

        private void SkillComplete()
        {
            isChecking = false;
            useSkill = null;
            canUse = null;
            SkillChecker.Instance.QuitCheck();
            Map3_Skill_InputAction.Instance.Enable(false);
            Ui_InputAction.Instance.Enable();
            HeroSkill_InputAction.Instance.Enable();
        }

        private void Cancel(InputAction.CallbackContext context)
        {
            if (!isChecking || context.phase != InputActionPhase.Performed)
            {
                return;
            }

            SkillCancle();
        }

        public void SkillCancle()
        {
            isChecking = false;
            useSkill = null;
            canUse = null;

            Debug.Log($"SkillCancle");
            // CancelSniper is called on every cancel, and level scripts also call SkillCancle when
            // no targeting may be active.
            GameUi_Map3_SkillPanel.Instance.CancelSniper();
            SkillChecker.Instance.QuitCheck();
            Map3_Skill_InputAction.Instance.Enable(false);
            Ui_InputAction.Instance.Enable();
            HeroSkill_InputAction.Instance.Enable();
        }


        private bool IsRoad()
        {
            // Converts targetPos to a map point before testing it for road.
            return game.Point.IsRoad(VectorThing.Point(targetPos));
        }


        private bool StopCheckSniper()
        {
            GameUi_Map3_SkillPanel.Instance.SniperFollowCursor();
            // Returning true ends the WaitExecute poll started in CheckSkill_Sniper.
            return !isChecking || SkillState != Map3_Skill_State.Skill_Sniper_Checking;
        }
    }
}
