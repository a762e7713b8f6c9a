/*
 * A scene defence point whose animation state follows its damager. ComponentInit builds the
 * animation controller, preloads the attack sound and applies two support talents to
 * damagerParameter, and only then creates the damager from those values. Update picks the state
 * every frame. Without an attack talent the point shows only Idle or Active; with one it also uses
 * Ready and Attack, depending on enemy contact and the attack cooldown. Entering Attack lets the
 * damager strike, AttackTrigger fires a bullet at the target, and OnValidate lays out the Left and
 * Right parts in the editor.
 */
using data;
using game;
using game.Bullet;
using game.Other;
using plug;
using so;
using soldier;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class DefensePoint : SceneGo, IAnimatorController, IPlug
    {
        #region Fields

        [SerializeField] private bool isFaceRight = true;
        private FxAudioSourceClip attackClip;

        /// <summary>
        /// True when either support talent is owned; it decides which set of states Update uses.
        /// </summary>
        public bool getAtkSkill;
        [SerializeField]
        private Vector3 verticalLeftOffset;
        [SerializeField]
        private Vector3 verticalRightOffset;
        [SerializeField]
        private Vector3 horizontalLeftOffset;
        [SerializeField]
        private Vector3 horizontalRightOffset;

        [Header("PosData")]
        [SerializeField] bool isVertical;
        /// <summary>
        /// FormerlySerializedAs keeps values that were saved under the old field name "length".
        /// </summary>
        [SerializeField][UnityEngine.Serialization.FormerlySerializedAs("length")] float horizontalLength = 1.0f;
        [SerializeField] float verticalLength = 1.5f;

        [Header("DamageData")]
        [SerializeField] private DamagerParameter damagerParameter;
        [SerializeField] private BulletData bulletData;

        private DefensePointAnimController animController;
        private Item_DefensePoint_Damager damager;

        #endregion

        #region Properties
        public bool IsVertical => isVertical;
        public bool IsFaceRight => isFaceRight;
        public float HorizontalLength => horizontalLength;
        public float VerticalLength => verticalLength;

        private DefensePointState curState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }
        #endregion

        protected override void ComponentInit() {
            animController = new DefensePointAnimController(this);
            attackClip = SingletonSo<AudioFxSo>.Instance.defensePointClip;
            attackClip.PreLoad();

            // Talent 1_0 must run before 2_0, because 1_0 sets the attack values that 2_0 then
            // adds to.
            CheckSupport_Talent_1_0();
            CheckSupport_Talent_2_0();

            // These overrides come after the talents and before the damager is built, so they hold
            // whatever talents are owned.
            damagerParameter.AtkRange = 1.5f;
            damagerParameter.IsAtkFloat = true;
            var damager = new DamagerRealize(this, damagerParameter);
            this.damager = new Item_DefensePoint_Damager(damager, this);
            // Damage from this point ignores defence.
            this.damager.normalCauseDamager.isIgnoreDef = true;
        }

        /// <summary>
        /// 检查1_0
        /// </summary>
        private void CheckSupport_Talent_1_0() {
            getAtkSkill = false;
            var support = SingletonSo<GameSetting>.Instance.supportTalentTreeData.GetTalent_1_0();
            // Without talent 1_0, getAtkSkill stays false here and damagerParameter keeps its
            // serialized attack values.
            if (support == null) return;

            getAtkSkill = true;
            // Min and max attack both become the talent's flat value, so the hit does not vary;
            // the talent's Time becomes the attack interval.
            damagerParameter.MinAtk = support.ExtraDamageValue;
            damagerParameter.MaxAtk = support.ExtraDamageValue;
            damagerParameter.AtkInterval = support.Time;
        }

        /// <summary>
        /// 检查2_0
        /// </summary>
        private void CheckSupport_Talent_2_0() {
            var support = SingletonSo<GameSetting>.Instance.supportTalentTreeData.GetTalent_2_0();
            // With only talent 2_0, getAtkSkill still becomes true and its bonuses add to the
            // serialized values. Example: talent 1_0 with value 100 and time 3, plus talent 2_0
            // with value 50 and time 0.5, gives attack 150 and interval 2.5.
            if (support == null) return;

            getAtkSkill = true;
            damagerParameter.MinAtk += support.ExtraDamageValue;
            damagerParameter.MaxAtk += support.ExtraDamageValue;
            damagerParameter.AtkInterval -= support.Time;
        }

        private void Update() {
            if (!getAtkSkill) {
                // Without an attack talent, the state only shows whether an enemy is in contact.
                curState = damager.isAttackEnemy ? DefensePointState.Active : DefensePointState.Idle;
            }
            else {
                if (damager.isAttackEnemy) {
                    // With an enemy in contact, the state is Attack when the cooldown is over and
                    // Active otherwise. With no enemy, it is Ready when off cooldown and Idle
                    // otherwise. The state is rewritten every frame.
                    curState = !damager.isAtkCd ? DefensePointState.Attack : DefensePointState.Active;
                }
                else {
                    curState = !damager.isAtkCd ? DefensePointState.Ready : DefensePointState.Idle;
                }
            }
        }
        void AttackTrigger() {
            attackClip.PlayClip();

            // The bullet travels from this point to damager.targetAttackPos, with the damager cast
            // to ColliderAttackEnemyDamager to apply the hit.
            Class_Singleton<BulletManager> .Instance.ShotTargetEnemy<FxBullet>(bulletData, transform.position, damager.targetAttackPos, (ColliderAttackEnemyDamager)damager);
            //伤害高于%s给眩晕效果
            if(damager.target!=null && damagerParameter.MinAtk > 300) {
                ((damager.target.go as Enemy.BaseEnemy).StatusContainer).AddAbnormal(StateType.Stun, 2);
            }
        }

        public void AnimatorStateEnter() {
            switch (curState) {
                case DefensePointState.Attack:
                    // The damager enters its attack state once for each entry into the Attack
                    // animation.
                    damager.EnterAttackState();
                    break;
            }
        }

        public void AnimatorStateComplete() {
            switch (curState) {
                case DefensePointState.Attack:
                    // When the attack animation ends the state drops to Idle, and the next Update
                    // picks the state again.
                    curState = DefensePointState.Idle;
                    break;
            }
        }

        private void OnValidate() {
            // Expects a child named Body with children Left and Right. Find returns null
            // otherwise, and the position writes below would throw.
            var left = transform.Find("Body").Find("Left");
            var right = transform.Find("Body").Find("Right");

            if (isVertical) {
                // In the vertical layout, Left sits verticalLength above the center and Right the
                // same distance below, and both are flipped by isFaceRight.
                int faceRight = isFaceRight ? 1 : -1;
                left.localPosition = new Vector3(0, verticalLength, 0) + verticalLeftOffset;
                right.localPosition = new Vector3(0, -verticalLength, 0) + verticalRightOffset;

                left.localScale = new Vector3(faceRight, 1, 1);
                right.localScale = new Vector3(faceRight, 1, 1);
            }
            else {
                left.localPosition = new Vector3(-horizontalLength, 0, 0) + horizontalLeftOffset;
                right.localPosition = new Vector3(horizontalLength, 0, 0) + horizontalRightOffset;
                // The horizontal layout places the parts at plus and minus horizontalLength and
                // mirrors only Right, so the two face each other; Left's scale is left as it was.
                right.localScale = new Vector3(-1, 1, 1);
            }
        }
    }
}
