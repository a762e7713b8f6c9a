/*
 * Base flow for a level scene, which per-level subclasses change through its virtual methods.
 * Awake sets the Prepare state and listens for MaskHideComplete. Start hides the UI, disables
 * input and loads the chosen hero after 0.5 seconds. When the mask finishes hiding in a game
 * scene, the music fades in and the player falls, then StartPlay enables input, shows the panels
 * and sets the Play state. Once LastWaveSpawn is set, Update calls GameOver when IsGameOver
 * reports no enemies left; GameOver records the result and schedules the settlement screen.
 */
using System;
using audio;
using game;
using game.manager;
using hero;
using Enemy;
using ui;
using UnityEngine;
using UnityEngine.Events;
using data;
using game.manager;
using item;
using Player;
using so;
using soldier;
using timeline;
using other;

public class GameShowController : Mono_Singleton<GameShowController>
{
    protected bool lastWaveSpawn;
    protected bool isComplete;
    public virtual bool LastWaveSpawn
    {
        get => lastWaveSpawn;
        set => lastWaveSpawn = value;
    }
    protected override void Awake()
    {
        GameManager.ChangeGameState(GameState.Prepare);
        base.Awake(); 
        BaseEvent<EventCenter>.Instance.AddListener("MaskHideComplete",MaskHideComplete);
        isComplete = false;
        // Clears the previous level's hero. LoadHero then reads the hero that BaseHero.Load
        // creates.
        BaseHero.Hero = null;
        Mono_Singleton<KeyPrompt>.Instance.SetActive(true);
    }
    
    void Start()
    {
        HideUi();
        GameManager.IsFirstPass = false;
        GameManager.Instance.ResetSpeed();
        Class_Singleton<GamePlay_InputAction>.Instance.Enable(false);
        Class_Singleton<Ui_InputAction>.Instance.Enable(false);
        // Moves the player to ObjPool.poolPos while the level is still preparing; the fall
        // sequence follows later.
        PlayerController.Instance.transform.position = ObjPool.poolPos;
        //召唤hero
        this.DelayExecute(0.5f, LoadHero);
    }

    protected virtual void LoadHero()
    {
        // These two level ids load no hero, so BaseHero.Hero stays null. GameOver checks for that
        // before cancelling skills.
        if (GameManager.Instance._levelScriptObj.LevelId.Equals("New_Level_2-5")
            ||GameManager.Instance._levelScriptObj.LevelId.Equals("New_Level_5-3"))
        {
            return;
        }
        //加载角色，并播放alert
        BaseHero.Load(LocalHeroDataDic.curChooseHeroData);
        Debug.Log(BaseHero.Hero.data.Name??"");
    }

    /// <summary>
    /// Disabling the object runs the same cleanup as destruction. OnDestroy is overridden empty
    /// without calling base, so the base OnDestroy does not run.
    /// </summary>
    void OnDisable()
    {
        OnMonoDestroy();
    }

    protected override void OnDestroy()
    {
    }

    protected override void OnMonoDestroy()
    {
        base.OnMonoDestroy();
        BaseEvent<EventCenter>.Instance.RemoveListener("MaskHideComplete",MaskHideComplete);
    }

    private void MaskHideComplete()
    {
        // The mask finishing starts the fall only in a game scene.
        if (SceManager.isGameScene)
        {
            PlayerFall();
        }
    }
    
    public virtual void StartPlay()
    {
        Class_Singleton<HeroSkill_InputAction>.Instance.Enable(true);
        Class_Singleton<Ui_InputAction>.Instance.Enable(true);
        SingletonPanel<GameUi_GameDataPanel>.Instance.PanelShow();
        SingletonPanel<GameUi_HeroSkill_Panel>.Instance.PanelShow();
        TimelineManager.Instance.PathFlagShow();
        SingletonPanel<GameUi_NewThingPanel>.Instance.PopLevelNewThingItem(GameManager.LevelScriptObj);
        // Play is set last, after input and panels are enabled.
        GameManager.ChangeGameState(GameState.Play);
    }

    protected virtual void HideUi()
    {
        SingletonPanel<GameUi_GameDataPanel>.Instance.PanelHide();
    }

    public virtual void PlayerFall()
    {
        PlayBgm();
        //player下落后加载hero，加载数据
        PlayerStandPoint.Instance.PlayerFall(StartPlay);
    }

    public virtual void PlayBgm()
    {
        AudioManager.Instance.FadeInBgm(GameManager.LevelScriptObj.Bgm);
    }
    
    protected virtual void Update()
    {
        // After GameOver has run, the per-frame check stops.
        if (isComplete)
        {
            return;
        }

        //最后一波刷出怪物后检测游戏是否失败
        if (LastWaveSpawn)
        {
            // Skips the end if something else has already put the game into Over.
            if (GameManager.GameState != GameState.Over && IsGameOver())
            {
                GameOver();
            }
            return;
        }
    }

    protected virtual bool IsGameOver()
    {
        // Default end rule: the level ends once no enemies remain after the last wave. Subclasses
        // can override it.
        return !EnemyManager.Instance.HadEnemy;
    }

    public virtual void LevelPassed()
    {
    }

    public virtual void LevelFail()
    {
    }
    
    public virtual void GameOver()
    {
        // isComplete makes the rest run at most once, whether GameOver is called from Update or
        // elsewhere.
        if (isComplete)
        {
            return;
        }
        isComplete = true;
        TimelineManager.Pause();
        GameManager.Instance.LockSpeed1();
        GameManager.ChangeGameState(GameState.Over);
        Debug.Log("GameOver");
        CoreManager.CoreInvincible = true;
        
        if (BaseHero.Hero != null)
        {
            BaseHero.Hero.skillManager.CancelSkill();
        }

        Class_Singleton<HeroSkill_InputAction>.Instance.Enable(false);
        Class_Singleton<GamePlay_InputAction>.Instance.Enable(false);
        LocalLevelData curLevelData = LocalLevelThing.LocalLevelDataDic.Get(GameManager.LevelScriptObj.LevelId);
        // Pass state is read before and after recording the result, so a first clear can be told
        // apart from a replay.
        bool beforePassedState = curLevelData.IsPassed;
        //这关没血，或者第一关
        if (CoreManager.Instance.curHp > 0||GameManager.LevelScriptObj.NameKey.Contains("0-1"))
        {
            // A pass is recorded when the core still has health, or when the NameKey contains 0-1,
            // even at zero health.
            LevelPassed();
            curLevelData.PassedLevel(CoreManager.Instance.isMaxHp);
            LocalLevelThing.Save();
            // 存完后执行挑战检测,如果通关存入true
            LocalLevelThing.GetDataHandler().Data.CheckChallengeClear();
        }
        
        bool afterPassedState = curLevelData.IsPassed;
        // Only a change from not passed to passed counts as a first pass. Replaying a cleared
        // level leaves both values true and IsFirstPass false.
        if (beforePassedState == false && afterPassedState == true)
        {
            GameManager.IsFirstPass = true;
            //达成塔升级条件
            if (GameManager.LevelScriptObj.NameKey.Contains("1-1"))
            {
                // Contains matches any NameKey holding the substring 1-1, not only one exact key;
                // the 1-2 check below works the same way.
                LocalTowerThing.GetDataHandler().Data.CanUpgradeToLevel3 = true;
                LocalTowerThing.Save();
            }
            if(GameManager.LevelScriptObj.NameKey.Contains("1-2"))
            {
                LocalTowerThing.GetDataHandler().Data.CanUpgradeToSkill = true;
                LocalTowerThing.Save();
            }
        }
        else
        {
            GameManager.IsFirstPass = false;
        }
        
        //最后,执行弹窗
        PopCompleteUi();
        
        BaseEvent<EventCenter>.Instance.RemoveListener("MaskHideComplete",MaskHideComplete);
    }
    
    /// <summary>
    /// 弹窗有点特殊,延缓一下状态再弹出
    /// </summary>
    protected virtual void PopCompleteUi()
    {
        // On a loss the music fades over 0.9 seconds and the Lose screen follows after 1 second.
        // Otherwise the music fades over 2 seconds, and after 3 seconds the result is
        // PerfectVictory at full core health and Victory otherwise.
        if (CoreManager.Instance.curHp <= 0)
        {
            AudioManager.Instance.FadeOutBgm(0.9f);
            this.DelayExecute(1f, () =>
            {
                GameManager.Instance.LevelComplete(SettlementType.Lose);
            });
        }
        else
        {
            AudioManager.Instance.FadeOutBgm(2);
            this.DelayExecute(3f, () =>
            {
                if (CoreManager.Instance.isMaxHp)
                {
                    GameManager.Instance.LevelComplete(SettlementType.PerfectVictory);
                }
                else
                {
                    GameManager.Instance.LevelComplete(SettlementType.Victory);
                }
            });
        }
    }
}
