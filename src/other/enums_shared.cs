/*
 * Declares shared enums and a few interfaces, spread over several namespaces: world objects, input
 * and skill settings, towers, levels, soldiers, UI, pickables, skills and plug components. Nothing
 * here runs any logic. The enums name states or kinds, and the interfaces only list the members
 * that an implementing type must expose. An enum member without an explicit value takes the next
 * number up from zero, in declaration order, so inserting or reordering members renumbers every
 * member after it.
 */
using System;
using System.Text;
using UnityEngine;
using static ObjectPool;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using System.ComponentModel.Design;
using game;
using item;
using soldier;
using game.Detail;
using plug;
using other;


namespace other
{
    public enum ZombieMageWatch_State
    {
        Appear,
        Idle,
        Trigger,
    }

    public enum WitchHouseState
    {
        Idle,
        Click,
        Open_0,
        Open_1,
        Open_2,
    }

    public enum WaterFlowerState
    {
        Idle,
        Active,
        CoolDown,
        Recover,
    }

    public enum WorldMap_1
    {
        Idle,
        State_1,
        State_2,
        State_3,
    }

    public enum followType
    {
        Player,
        Tower,
        Grab
    }

    public enum TurtleState
    {
        Idle,
        BackToShell,
        InShell,
        Recover,
        Walk,
        Rest
    }

    public enum WaterTankState
    {
        Idle,
        Click,
        Trigger,
        Dead,
    }
}

namespace so
{
    public enum Skill_InputState
    {
        Enter,
        Execute,
        Cancel
    }

    public enum InputMapType
    {
        GamePlay,
        UI,
        Develop,
        Hero,
        DanceMachine,
        Map3_Skill,
        Map4_Skill,
    }

    public enum ControlSchemeType
    {
        Keyboard,
        Gamepad
    }

    /// <summary>
    /// Each member is a separate bit (Damager 1, Heal 2, Buff 4, Summon 8), so values can be
    /// combined with bitwise OR. Without the Flags attribute, a combined value such as Damager |
    /// Heal formats as "3" rather than as member names.
    /// </summary>
    public enum SkillType
    {
        Damager = 1 << 0,
        Heal = 1 << 1,
        Buff = 1 << 2,
        Summon = 1 << 3,
    }

    public enum TriggerType
    {
        SelectPos,
        Auto,
        Immediate
    }

    /// <summary>
    /// The Flags attribute lets combined bits format as names. For example, Heal | Atk is 2 | 8 =
    /// 10 and prints "Heal, Atk". Test membership with a bitwise AND or HasFlag, because an
    /// equality check fails on combined values.
    /// </summary>
    [System.Flags]
    public enum BuffType
    {
        Damager = 1 << 0,
        Heal = 1 << 1,
        Defend = 1 << 2,
        Atk = 1 << 3,
        Move = 1 << 4,
        AbnormalState = 1 << 5
    }

    public enum BulletRotaType
    {
        NontRotate,
        WatchToTarget,
        RotateSelf,
    }

    public enum BulletAimType
    {
        Feet,
        Body,
    }
}

namespace tower
{
    /// <summary>
    /// Values run from Idle at 0 to SkillExit at 28 in declaration order. Appending new states at
    /// the end keeps every existing number unchanged.
    /// </summary>
    public enum TowerState
    {
        Idle,
        Attack,
        Skill,
        Destroy,
        Idle_Left,
        Attack_Left,
        Skill_Left,
        Idle_Right,
        Attack_Right,
        Skill_Right,
        Idle_Font,
        Idle_Back,
        Attack_Font,
        Attack_Back,
        Attack_1,
        Attack_2,
        Attack_3,
        Skill_1,
        Skill_2,
        Skill_3,
        OnPick,
        Upgrading,
        UpgradComplete,
        GameOver,
        Attack_Idle,
        Charging,
        Recover,
        SkillEnter,
        SkillExit,
    }

    public enum ResType
    {
        Wood,
        Water,
        Steel,
        Golden,
        Coin,
        /// <summary>
        /// End takes the value 5, one past Coin, so it equals the number of members declared before
        /// it.
        /// </summary>
        End

    }

    /// <summary>
    /// The contract is read-only: implementers expose their tower data, whether they are at max,
    /// and a NextCoin amount, and none of these can be set through this interface.
    /// </summary>
    public interface ITower
    {
        so.TowerData towerData { get; }

        bool IsMax { get; }

        int NextCoin { get; }
    }

    /// <summary>
    /// Extends TowerType and adds a settable TowerFlag, so code holding this interface can both
    /// read and assign the flag.
    /// </summary>
    public interface SoldierTower : TowerType
    {
        TowerFlag flag { get; set; }
    }

    public enum Slime_Tower_Door_State
    {
        Idle,
        Skill,
        Destroy
    }
}

namespace timeline
{
    public enum LevelState
    {
        Prepare,
        Spawn,
        Wait,
        Tutorial
    }
}

namespace soldier
{
    public enum SoldierState
    {
        Idle,
        Melee_Atk,
        Walk,
        Dead,
        Ranged_Atk,
        WalkToTarget,
        WalkToEnemy,
        ForceWalkToTarget,
        Freeze,
        GameOver,

        Skill,
        Skill_1,
        Skill_2,
        Skill_3,
        Skill_3_Trigger,
        Skill_3_Attack,
        Skill_3_Idle,
        Skill_1_1,
        Skill_1_2,
        Skill_1_3,
        Skill_1_4,
        Skill_1_5,
        Skill_2_1,
        Skill_2_2,
        TeleIn,
        TeleOut,
        Transform,
        Appear,
        Trigger,
        EchoAppear,
        PreAtk,
        AtkRecover,
    }

    public enum SoldierType
    {
        Normal, Hero
    }

    public interface IRangedSoldier
    {
        so.BulletData BulletData { get; }

        Transform ShotPoint { get; }
    }
}

namespace ui
{
    public enum TalentCellState
    {
        Dark,
        Enable,
        Light
    }

    public enum UpgradeBarState
    {
        Idle,
        Charging,
        Max,
        Max_Idle
    }

    public enum MapCannonState
    {
        Idle,
        RangedAtk,
    }

    public enum LockerState
    {
        Locked,
        Lock_Click,
        CanUnlock,
        Unlock_Click,
        Unlocked,
    }

    public enum selectType
    {
        ListSelect,
        CrossSelect
    }

    public enum SettlementType
    {
        Lose,
        Victory,
        PerfectVictory
    }

    public enum LayerType
    {
        None, Hide, Buttom, Middle, StaticUi, Font
    }

    public enum PanelType
    {
        Normal, LockPlayer, PauseGame,
    }
}

namespace pick
{
    /// <summary>
    /// Members carry explicit values 1 to 12, and Null follows implicitly as 13. No member is 0, so
    /// a field of this type left at its default value of 0 matches no named member.
    /// </summary>
    public enum PickableType
    {
        Tower = 1,
        Flag = 2,
        Hero = 3,
        Key = 4,
        SeedPacket = 5,
        Harvester = 6,
        WateringCan = 7,
        Rune = 8,
        Plant = 9,
        BoneShamen_Obstacle = 10,
        RuneStone = 11,
        UnPickable = 12,
        Null,
    }

    /// <summary>
    /// Inherits IInteractiveable and adds a Pickable reference plus the PickUp and PutDown calls.
    /// </summary>
    public interface IPickable : IInteractiveable
    {
        Pickable Pickable { get; }

        void PickUp();

        void PutDown();
    }
}

namespace skill
{
    public enum SkillState
    {
        Disable,
        Checking,
        Ready,
        Cooling,
        NoData,
    }

    /// <summary>
    /// A callback contract with three hooks, each passed the BaseSkill concerned: one for adding a
    /// skill, one for removing it and one for using it.
    /// </summary>
    public interface ISkillable
    {
        void OnAddSkill(BaseSkill skill);

        void OnRemoveSkill(BaseSkill skill);

        void OnSkillUse(BaseSkill skill);
    }
}

namespace plug
{
    public enum VisualState
    {
        Default,
        Selected,
        Stone,
        Web,
        Outline_Ghost,
        Rainbow,
        Dark,
        Glow,
        Tower_Destroy,
        Ice,
        UIGlowOutline,
        Gray,
        HitEffect,
        Final,
    }

    public enum TagType
    {
        Enemy,
        Soldier,
        Tower,
        Hero,
        All
    }

    /// <summary>
    /// Combines IPlug with damage handling: a read-only DamageableParameter, AfterTakeDamage
    /// receiving a Damageable, and OnDie.
    /// </summary>
    public interface IDamageable : IPlug
    {
        DamageableParameter DamageableParameter { get; }

        void AfterTakeDamage(Damageable damageable);

        void OnDie();
    }

    public interface IDamager : IPlug
    {
        public DamagerParameter DamagerParameter { get; }
    }

    /// <summary>
    /// Unlike IDamageable, this exposes the parameter with a setter, so holders can assign a whole
    /// new DamageableParameter.
    /// </summary>
    public interface IDamageableParamater
    {
        DamageableParameter DamageableParameter { get; set; }
    }

    public interface IMoveableParamater
    {
        MoveableParameter MoveableParameter { get; set; }
    }

    public interface ITouchPlayer
    {
        void OnPlayerEnter();

        void OnPlayerExit();
    }
    /// <summary>
    /// Any method that takes a single Damageable and returns void matches this handler signature.
    /// </summary>
    public delegate void BaseDamagerEvent(Damageable damageable);

    public enum CauseDamageType
    {
        Normal, Skill, Buff, Bullet, Other,
    }
}
