/*
 * Shared enums for scene objects, bosses, UI and map mechanics, mostly states with implicit values
 * counting from 0. A few set explicit numbers: BreadMachineState, LakeFairAlterState,
 * LakeFairState, FormationType and Map4_Mushroom. StateType lists status effects, and TileMapType
 * is a bit-flag set of tilemap layers. Names such as Idle recur across many enums, but each enum
 * is its own type with its own numbering.
 */
namespace other
{
    /// <summary>
    /// 古代机器状态
    /// </summary>
    public enum AncientMachineState
    {
        Idle,
        Active,
        Dead,
    }

    public enum AsukaLaserState
    {
        /// <summary>
        /// Appear, not Idle, is 0, so an unassigned field of this type reads as Appear.
        /// </summary>
        Appear,     // 出现状态
        Idle,       // 开始游戏前的状态
        Disappear,  // 消失状态
    }

    public enum BasketState
    { 
        Idle,
        Walk,
    }

    public enum BigMushroomState
    {
        /// <summary>
        /// Eight states on one line: Idle is 0 and Land is 7.
        /// </summary>
        Idle, Dream, DreamEnd, Jump, Shake, PreAwake, Fall, Land
    }

    public enum BlueGuyState
    {
        /// <summary>
        /// The two forms with three idles each take 0–5; Click_1 and Click_2 follow as 6 and 7.
        /// </summary>
        Form_1_Idle_1,
        Form_1_Idle_2,
        Form_1_Idle_3,

        Form_2_Idle_1,
        Form_2_Idle_2,
        Form_2_Idle_3,
        
        Click_1,
        Click_2,

    }

    public enum BoneShamen_Obstacle_State
    {
        Appear,
        Idle,
        Dig,
        Dead,
    }

    public enum BossEggState
    {
        /// <summary>
        /// Idle_2 has value 4, placed after Born rather than next to Idle.
        /// </summary>
        Idle, Active, Click, Born, Idle_2
    }

    // 状态
    public enum BreadMachineState
    {
        /// <summary>
        /// Explicit values 0–9 equal the implicit ones, so each member keeps its number even if the
        /// lines are reordered.
        /// </summary>
        Inactive = 0,
        Enter = 1,
        Idle_1 = 2,
        Idle_2 = 3,
        Wink_1 = 4,
        Wink_2 = 5,
        Skill_1 = 6,
        Skill_2 = 7,
        Attack_1 = 8,
        Attack_2 = 9,
    }

    public enum BreakingTileState
    { 
        Before_Idle, Play, After_Idle,
    }

    /// <summary>
    /// 按钮状态
    /// </summary>
    public enum BtnState
    {
        /// <summary>
        /// Button states for E, Q, Space, WASD and both mouse buttons; EIdle is 0 and RightClick is
        /// 8.
        /// </summary>
        EIdle, EPress, EPressing, QPress, SpaceIdle, SpacePress, WASDPress, LeftClick, RightClick
    }

    public enum CampState
    {
        Idle,
        Active,
        Skill
    }

    public enum CatState
    {
        Idle, Click_1, Click_2, Click_3, Click_4
    }

    public enum ChickDigState
    {
        Idle,
        Dig,
        Active,
        Trigger,
    }

    public enum CinemachineType
    { 
        /// <summary>
        /// CM_Player is 0; the two level cameras CM_Level_1920 and CM_Level_2560 are separate
        /// members with values 2 and 3.
        /// </summary>
        CM_Player, CM_Temple,  CM_Level_1920, CM_Level_2560, CM_GameShow,
    }

    public enum ClownState
    { 
        Ship_Idle, Ship_Click, Balloon_Enter, Balloon_Idle, Balloon_Click, Clown
    }

    /// <summary>
    /// 老婆婆状态枚举
    /// </summary>
    public enum CultState
    {
        /// <summary>
        /// Attack, not Idle, is 0, so an unassigned CultState reads as Attack.
        /// </summary>
        Attack, Idle, Dead, Skill, Dance, 
    }

    /// <summary>
    /// 光标状态
    /// </summary>
    public enum CursorState
    {
        /// <summary>
        /// Teleport_Green and Teleport_Red are 6 and 7; Block is last, at 8.
        /// </summary>
        Normal_Idle, Normal_Click, Gather_Idle, Gather_X_Idle, Gather_X_Click, Teleport_Idle,
        Teleport_Green, Teleport_Red, Block
    }

    /// <summary>
    /// Uses the same names as NormalState plus Inactive, so Trigger is 3 here but 2 in NormalState.
    /// </summary>
    public enum DanceAreaState
    {
        Idle,
        Active,
        Inactive,
        Trigger,
    }

    public enum DefensePointState
    { 
        /// <summary>
        /// Idle 0, Active 1, Ready 2, Attack 3.
        /// </summary>
        Idle, Active, Ready, Attack
    }


    public enum DialogLook
    { 
        Idle_1, Idle_2, Idle_3,
    }

    public enum DialogType
    { 
        /// <summary>
        /// Tutorial is 0; the four level entries follow as 1–4 in listed order.
        /// </summary>
        Tutorial, Level_3_1, Level_3_5, Level_4_5, Level_5_3,
    }

    /// <summary>
    /// 鳗鱼状态
    /// </summary>
    public enum EelState
    {
        /// <summary>
        /// Idle_1 is 0; Disappear (2) is listed before Appear (3).
        /// </summary>
        Idle_1, Idle_2, Disappear, Appear
    }

    /// <summary>
    /// Idle is 0 and Enter is 1; Stage_1 to Stage_4 take 2–5.
    /// </summary>
    public enum EndingUiState
    {
        /// <summary>
        /// 未播放将故事
        /// </summary>
        Idle, Enter, Stage_1, Stage_2, Stage_3, Stage_4,
    }

    public enum FactoryState
    {
        Idle, Skill_1, Skill_2
    }

    public enum FairyState
    {
        /// <summary>
        /// Plain Attack is 3, after the numbered attacks, so Attack_1 is the default.
        /// </summary>
        Attack_1,
        Attack_2,
        Attack_3,
        Attack
    }

    public enum FishingState
    {
        /// <summary>
        /// Get_1 to Get_4 take 1–4; BiteLoop is 7 and BiteTrigger 8, listed after Recover and Fail.
        /// </summary>
        Idle, Get_1, Get_2, Get_3, Get_4, Recover, Fail, BiteLoop, BiteTrigger
    }

    public enum FlowState
    {
        Idle, Click
    }

    /// <summary>
    /// Starts at 1 with no 0 member, so default(FormationType) is 0 and matches no name; Single to
    /// AntiTriangle share their numbers with cfg.item.FormationType, so casting through int maps
    /// those four across.
    /// </summary>
    public enum FormationType
    {
        Single = 1,        // 1×1
        SbyS = 2,          // 一字 - 一字型可以根据数量变化（1×X）
        Triangle = 3,      // 三角型
        AntiTriangle = 4,  // 倒三角
        /// <summary>
        /// Wave (5) has no counterpart in cfg.item.FormationType, whose highest value is
        /// AntiTriangle at 4.
        /// </summary>
        Wave = 5,  // 逻辑位置与左侧相同，纵向跳转

    }

    public enum FrogState
    {
        /// <summary>
        /// Implicit values are Idle 0, Active 1 and Eat 2.
        /// </summary>
        Idle,       // 72701
        Active,     // 72703
        Eat         // 72702

    }


    public enum GameOverCharacterState
    {
        Idle,
        Fall,
        PerfectVictoryDance,
        Victory,
        PerfectVictory,
        Lose
    }

    /// <summary>
    /// 游戏结束界面标题状态
    /// </summary>
    public enum GameOverTitleState
    {
        LoseEnter,
        LoseIdle,
        VictoryEnter,
        VictoryIdle
    }


    /// <summary>
    /// 哥斯拉状态
    /// </summary>
    public enum GozillaState
    {
        Idle,       
        /// <summary>
        /// 能量流动状态
        /// </summary>
        Active
    }

    /// <summary>
    /// 巨响按钮状态
    /// </summary>
    public enum Gozilla_Button_State
    {
        /// <summary>
        /// Inactive is 0, so an unset button state reads as Inactive.
        /// </summary>
        Inactive,
        Active,
        Trigger_1,
        Trigger_2,
    }

    public enum GreenEggState
    {
        Idle, Click, Trigger, Disappear
    }

    public enum HolyStature
    {
        Idle,Fly
    }

    public enum LakeFairAlterState
    {
        /// <summary>
        /// Explicit values follow declaration order, Inactive 0 to Idle 3, so Trigger (1) comes
        /// before Active (2).
        /// </summary>
        Inactive = 0,
        Trigger = 1,
        Active = 2,
        Idle = 3
    }

    public enum LakeFairState
    {
        /// <summary>
        /// The first four members are Left/Right pairs, with Left even (0, 2) and Right odd (1, 3);
        /// Inactive 4 and Active 5 follow.
        /// </summary>
        IdleLeft = 0,
        IdleRight = 1,
        AtkLeft = 2,
        AtkRight = 3,
        Inactive = 4,
        Active = 5
    }

    public enum LaserFrogState
    {
        Idle,       
        /// <summary>
        /// 激光阶段
        /// </summary>
        Skill,
        /// <summary>
        /// 时间重置
        /// </summary>
        CoolDown,
        /// <summary>
        /// 跳转下个点
        /// </summary>
        Recover

    }

    public enum Level_1_5_Boss_TentacleState
    {
        /// <summary>
        /// The Skill_ states take 1–3 and the SpawnTentacle_ states 4–5; Disappear is 6.
        /// </summary>
        Idle,
        Skill_Idle,
        Skill_Attack,
        Skill_Dead,
        SpawnTentacle_Attack,
        SpawnTentacle_Idle,
        Disappear
    }

    public enum Level_1_5_State
    {
        /// <summary>
        /// Inactive is 0 and the default; GameOver is last, at 5.
        /// </summary>
        Inactive,
        Active,
        MaskShow,
        MaskHide,
        BossDead,
        GameOver
    }

    public enum Level_4_5_BossState
    {
        /// <summary>
        /// Idle_1 is 0 and Enter is 1; the two members with the Level4_5_Boss_ prefix are 6 and 7.
        /// </summary>
        Idle_1,
        Enter,
        Idle_2,
        WizardTransform,
        BladeTransform,
        Idle_3,
        Level4_5_Boss_Land,
        Level4_5_Boss_Death,
    }

    public enum Level_5_3_Boss_Portal_State
    {
        Appear,
        Idle,
        Success,
        Failed
    }

    public enum Map3_Skill_State
    { 
        /// <summary>
        /// Disable is 0 and therefore the default; the five checking states take 1–5 in listed
        /// order.
        /// </summary>
        Disable, 
        
        /// <summary>
        /// 冰弹技能-选择格子
        /// </summary>
        Skill_IceMissile_Checking,
        /// <summary>
        /// 炸弹技能-选择格子
        /// </summary>
        Skill_Bomb_Checking,
        /// <summary>
        /// 金币技能-选择格子
        /// </summary>
        Skill_CoinBox_Checking,
        /// <summary>
        /// 集中火力技能-选择格子
        /// </summary>
        Skill_Team_Checking,
        /// <summary>
        /// 瞄准镜技能-选择格子
        /// </summary>
        Skill_Sniper_Checking
    }

    public enum Map4_Mushroom
    { 
        /// <summary>
        /// Values are 1, 100 and 1000, not sequential; a sum such as Red + Red + Blue gives 1002,
        /// and 100 Reds would equal Yellow's value.
        /// </summary>
        None = 0,
        Red = 1,
        Yellow = 100,
        Blue = 1000,
    }

    public enum Map4_RBMushroomState
    {
        Idle,Attack,Death
    }

    public enum Map_3_TowerState
    { 
        Idle, Open, Attack, Close
    }

    public enum Map_4_MushroomState
    {
        /// <summary>
        /// Four phases per colour in blocks: Blue 0–3, Red 4–7, Yellow 8–11, each ordered Idle,
        /// Pick, Spawn, Back, so value % 4 gives the phase.
        /// </summary>
        Blue_Idle,
        Blue_Pick,
        Blue_Spawn,
        Blue_Back,
        Red_Idle,
        Red_Pick,
        Red_Spawn,
        Red_Back,
        Yellow_Idle,
        Yellow_Pick,
        Yellow_Spawn,
        Yellow_Back,
    }

    public enum Map_4_TreeMushroom_State
    {
        Appear, Idle, Blink, Jump, Click
    }

    public enum Map_5_PlaciaControll_State
    { 
        /// <summary>
        /// Enter 0, Loop 1, Success 2, Failed 3.
        /// </summary>
        Enter, Loop, Success, Failed
    }

    public enum Map_5_Placia_Form_1_State
    {
        /// <summary>
        /// Dead (11) comes before Dying (12) in declaration order.
        /// </summary>
        Idle,
        Walk,
        Dizzy,
        Melee_Atk,
        Skill_1_Enter,
        Skill_1_Loop,
        Skill_1_Trigger,
        Skill_2,
        Skill_3_Enter,
        Skill_3_Loop,
        Skill_3_Trigger,
        Dead,
        Dying,

    }

    public enum Map_5_Placia_Form_2_State
    {
        /// <summary>
        /// Has the same names as Form_1 but lacks the Enter states and Skill_2, so shared names
        /// differ in value: Skill_1_Loop is 4 here and 5 in Form_1.
        /// </summary>
        Idle,
        Walk,
        Dizzy,
        Melee_Atk,
        Skill_1_Loop,
        Skill_1_Trigger,
        Skill_3_Loop,
        Skill_3_Trigger,
        Dead,
        Dying,
    }

    public enum MapleMushroomState
    {
        /// <summary>
        /// Click, not Idle, is 0, so it is the default.
        /// </summary>
        Click,
        Walk,
        Death
    }

    public enum MermaidState
    {
        Idle, Active
    }

    public enum MonkeyState
    {
        Idle, Attack
    }

    public enum MushState
    { 
        Idle_1, Idle_2, Skill, Leave,
    }

    public enum NormalState
    {
        Idle, Active, Trigger
    }

    public enum OldManState
    { 
        Idle, Idle_2, Trigger
    }

    public enum PointType
    {
        /// <summary>
        /// Start 0, Middle 1, End 2.
        /// </summary>
        Start,
        Middle,
        End
    }

    public enum PortalState
    {
        /// <summary>
        /// State1_Idle is 0, State2_Enter 1 and State2_Idle 2, then Trigger 3 and Active 4.
        /// </summary>
        State1_Idle, State2_Enter, State2_Idle, Trigger, Active
    }

    public enum Pvz_TombState
    {
        /// <summary>
        /// Idle 0, Trigger 1, Complete 2.
        /// </summary>
        Idle, Trigger, Complete
    }

    public enum SGageState
    {
        /// <summary>
        /// Idle_0 to Idle_3 are 0, 1, 2 and 4, because Idle_2_Click takes 3.
        /// </summary>
        Idle_0, Idle_1, Idle_2, Idle_2_Click, Idle_3
    }

    public enum ShadowFran_State
    {
        /// <summary>
        /// Loop is 0 and the default; Death is 4.
        /// </summary>
        Loop, Success, Fly, Grab, Death
    }

    public enum ShellState
    {
        /// <summary>
        /// Open, not Idle, is 0.
        /// </summary>
        Open, Close, Idle
    }

    public enum Size
    {
        /// <summary>
        /// Four size steps from S 0 to XL 3; comparisons such as size &gt;= Size.L follow this
        /// order.
        /// </summary>
        S, M, L, XL
    }

    public enum SmallDuckCowState
    {
        Idle, Wink, Eat, Finger, Leave, Fart, Click
    }

    public enum SniperState
    {
        Idle, Attack, Dead
    }

    public enum SpiderGirlEgg_State
    {
        /// <summary>
        /// Appear is 0, so it is the default.
        /// </summary>
        Appear, Idle, Click, Destroy
    }

    public enum SpikeState
    {
        Idle,       // 地刺闲置状态
        Active,     // 地刺动画
    }

    public enum StateType
    {
        /// <summary>
        /// Root is 0 and has no doc comment; Stun (5) and Dizzy (9) are separate members even
        /// though their doc comments match.
        /// </summary>
        Root,
        /// <summary>
        /// 冰冻
        /// </summary>
        Freeze,
        /// <summary>
        /// 压制
        /// </summary>
        Suppress,
        /// <summary>
        /// 沉默
        /// </summary>
        Silence,
        /// <summary>
        ///  不能被控制
        /// </summary>
        Unstoppable,
        /// <summary>
        ///  眩晕
        /// </summary>
        Stun,
        /// <summary>
        /// 恐惧
        /// </summary>
        Fear,
        /// <summary>
        /// 燃烧
        /// </summary>
        Burn,
        /// <summary>
        /// 诅咒
        /// </summary>
        Curse,
        /// <summary>
        /// 眩晕
        /// </summary>
        Dizzy,
        /// <summary>
        /// 石化
        /// </summary>
        Stone,
        /// <summary>
        /// 攻击力上升
        /// </summary>
        AttackUp,
        /// <summary>
        /// 攻击力下降
        /// </summary>
        AttackDown,
        /// <summary>
        /// 护盾
        /// </summary>
        Shield,
        /// <summary>
        /// 破甲
        /// </summary>
        ArmorBreak,
        /// <summary>
        /// 装甲护盾
        /// </summary>
        ArmorShield,
        /// <summary>
        /// 魔法破防
        /// </summary>
        MagicBreak,
        /// <summary>
        /// 魔法护盾
        /// </summary>
        MagicShield,
        /// <summary>
        /// 恒定生命恢复
        /// </summary>
        ConstantHeal,
        /// <summary>
        /// 鼠标中毒
        /// </summary>
        MousePoison,
        /// <summary>
        /// 奥术中毒
        /// </summary>
        ArcanePoison,
        /// <summary>
        /// 致盲
        /// </summary>
        Blind,
        /// <summary>
        /// 尖刺
        /// </summary>
        Spiky,
        /// <summary>
        /// 墓碑-唯一作用效果是开启triger
        /// </summary>
        TombstoneClaw,
        /// <summary>
        /// 黑毛巨人光环驱散
        /// </summary>
        BlackMasterBuff,
        /// <summary>
        /// 龙吐息-减速燃烧
        /// </summary>
        DragonFireMin,
        /// <summary>
        /// 龙吐息-引爆技
        /// </summary>
        DragonFireMid,
        /// <summary>
        /// 龙吐息-眩晕
        /// </summary>
        DragonFireMax,
        /// <summary>
        /// 爱丽丝红魔-攻击命中
        /// </summary>
        Hero_Alice_RedAttack,
        /// <summary>
        /// 冰
        /// </summary>
        Ice,
        /// <summary>
        /// 燃冰
        /// </summary>
        BurningIce,
        /// <summary>
        /// 冰脆
        /// </summary>
        FragileIce,
        /// <summary>
        /// 爱丽丝蓝魔-攻击命中
        /// </summary>
        AliceIce,
        /// <summary>
        /// 冲锋号-进入冲锋
        /// </summary>
        BattleCryRun,
        /// <summary>
        /// 魔法少女的冰
        /// </summary>
        PlayerIce,
        /// <summary>
        /// 铁锤标记
        /// </summary>
        HammerMark,
        /// <summary>
        /// 塔攻击力提高
        /// </summary>
        TowerAtkUp,

        /// <summary>
        /// 影分身效果
        /// </summary>
        ShadowWalk,
        /// <summary>
        /// ZombieSlimeShield is 38 and MagicAttack is 43, the last of 44 members; appending new
        /// members here keeps all earlier values.
        /// </summary>
        ZombieSlimeShield,
        ZombieMageShadow,
        BlackHairBlockMage,
        BlackHairBlockPhy,
        PlayerLightBlock,
        MagicAttack,

    }

    /// <summary>
    /// Flags makes ToString print combined names, e.g. Road_Layer | Farm_Layer (2 | 4 = 6) prints
    /// "Road_Layer, Farm_Layer"; test one layer with (mask &amp; Farm_Layer) != 0.
    /// </summary>
    [System.Flags] 
    public enum TileMapType
    {
        /// <summary>
        /// None is the empty set; HasFlag(None) is true for every value, so test for None with ==
        /// instead.
        /// </summary>
        None = 0,
        //碰撞地图
        Base_Layer = 1 << 0,
        //道路层
        Road_Layer = 1 << 1,
        //农田层
        Farm_Layer = 1 << 2,
        //种植层
        Planting_Layer = 1 << 3,
        //浇水层
        Watering_Layer = 1 << 4,
        //沼泽地层
        Swamp_Layer = 1 << 5,
        //防御塔放置层
        CanBuild_Layer = 1 << 6,
        //根据地图需求放置的障碍物层（角色会被阻挡，但是允许其他物体通过）
        BlockPlayer_Layer = 1 << 7,//128
        //上锁形状层
        Lock_Layer = 1 << 8,//256
        //地刺区域
        Spike_Layer = 1 << 9,

    }




    public enum TimeMachineState
    {
        Idle,
        Trigger
    }

    public enum TimeState
    {
        /// <summary>
        /// WaitForStart is 0 and the default; Pause is 1 and Updateing is 2.
        /// </summary>
        WaitForStart,
        Pause,
        Updateing,
    }

    public enum TomatoState
    {
        Idle, Trigger, Climb, PreRoll, Goal, Roll, Death
    }

    /// <summary>
    /// Down 0, Up 1, DownStop 2, UpStop 3; Inactive is 4, so it is not the default.
    /// </summary>
    public enum TrafficLightState
    {
        /// <summary>
        /// 红灯状态
        /// </summary>
        Down, Up, DownStop, UpStop,
        /// <summary>
        /// 未激活
        /// </summary>
        Inactive
    }

    public enum TribesmanState
    {
        Idle, Kowtow, Surprise, Dance
    }

}
