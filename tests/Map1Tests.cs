/*
 * Plays map 1 from typed input and checks the objects the game leaves behind. Each fact passes a
 * step method and a slot from Opened to Fresh.Run. The step calls Play.Start, types scripts built
 * from ToMap, Enter, Challenge, FirstFlag and Intro, and searches the text that Play.Type returns
 * after show. Between scripts it reads or changes singletons directly, so each check relies on the
 * waits typed before it.
 */
using System.Linq;
using buff;
using data;
using Enemy;
using game.manager;
using other;
using plug;
using Xunit;

namespace Tests
{
    /// <summary>Map 1: the tutorial, the challenges and the 1-5 boss, from the player's typed input.</summary>
    public class Map1Tests
    {
        /// <summary>A slot with the levels before this one passed and the developer's hotkeys on.</summary>
        static string Opened(string level) => Fresh.Slot(new[] { "0-1", "1-1", "1-2", "1-3", "1-4" }.TakeWhile(l => l != level), true);

        /// <summary>
        /// Clicks Start and then slot 0; the waits let the title, and then the level map, appear
        /// before the next click.
        /// </summary>
        const string ToMap = "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n";

        /// <summary>
        /// Leaves out ToMap, so callers type ToMap first; "1-5" gives the node New_Level_1-5.
        /// </summary>
        static string Enter(string level) => "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level
            + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        /// <summary>Left Shift and 4 switch the levels to their challenges.</summary>
        const string Challenge = "press <Keyboard>/leftShift\npress <Keyboard>/4\nwait 0.1\nrelease <Keyboard>/4\nrelease <Keyboard>/leftShift\n";

        const string FirstFlag = "click WaveFlag_Panel/FirstWaveFlag(Clone)\n";

        /// <summary>The intro of 1-5: the player's surprise, the curtain, the villagers freed, the boss's entrance, the camps.</summary>
        const string Intro = "wait 12\n";

        /// <summary>
        /// Damage goes straight into the enemy's damageable with no source, so the hp thresholds
        /// can be hit exactly.
        /// </summary>
        static void Hit(BaseEnemy enemy, int damage) => enemy.enemyDamageable.TakeDamage(null, new CauseDamager(new DamagerParameter()), damage);

        [Fact]
        public void The_1_5_boss_enters_its_first_stage_after_the_intro_with_its_tentacles_up_and_the_camps_selling_villagers()
        {
            Fresh.Run(BossEnters, Opened("1-5"));
        }

        static void BossEnters()
        {
            Play.Start();
            string shown = Play.Type(ToMap + Enter("1-5") + Intro + FirstFlag + "wait 0.5\nshow\n");
            Assert.Equal(Level_1_5_BossState.Stage1_Idle, Level_1_5_Boss.Instance.CurState);
            Assert.Contains("Tentacle_1 (9, 7)", shown);
            Assert.Contains("Stage_1 (-10, 12)", shown);
            Assert.DoesNotContain("KidnappedVillager_Left", shown);
            Assert.Equal(GameState.Play, GameManager.GameState);

            // The check allows at most coins - 50 + 30, so from 200 coins the balance must end at
            // 180 or less.
            int coins = CoinManager.Instance.CurrentCoin;
            string bought = Play.Type("click GameWorldUiManager/Tower_Ui_Panel/CampUi(Clone)/Btn\nwait 3\nshow\n");
            // The text is left open after -4, so only x and the start of y must match.
            Assert.Contains("Soldier_Villager(Clone) (-10, -4", bought);
            Assert.True(CoinManager.Instance.CurrentCoin <= coins - 50 + 30);
        }

        [Fact]
        public void The_boss_turns_to_its_second_stage_at_half_hp_unhurt_while_it_changes_and_buffs_the_enemies_then_dies_into_the_win()
        {
            Fresh.Run(BossStages, Opened("1-5"));
        }

        static void BossStages()
        {
            Play.Start();
            Play.Type(ToMap + Enter("1-5") + Intro + FirstFlag + "wait 3\n");
            Level_1_5_Boss boss = Level_1_5_Boss.Instance;
            // First throws if no enemy but the boss exists after the 3 s wait; that enemy later
            // carries the stage 2 buff.
            BaseEnemy goblin = EnemyManager.Instance.enemyList.First(e => e != boss);

            // 500 damage keeps stage 1 and 100 more must switch it, so the switch lies above 500
            // and at most 600 total damage.
            Hit(boss, 500);
            Assert.Equal(Level_1_5_BossState.Stage1_Idle, boss.CurState);
            Hit(boss, 100);
            Assert.Equal(Level_1_5_BossState.Stage2_Enter, boss.CurState);
            // hp is read after the switch; 1000 more damage must leave it unchanged during
            // Stage2_Enter.
            int hp = boss.enemyDamageable.CurHp;
            Hit(boss, 1000);
            Assert.Equal(hp, boss.enemyDamageable.CurHp);

            string second = Play.Type("wait 3.5\nshow\n");
            Assert.Equal(Level_1_5_BossState.Stage2_Idle, boss.CurState);
            Assert.Contains("Stage_2 (-10, 12)", second);
            Assert.True(goblin.buffable.HadUnstackableBuff<Buff_Level_1_5_Boss_Stage2>());

            Hit(boss, 1000);
            string dead = Play.Type("wait 1\nshow\n");
            Assert.Contains("Level_1_5_DeathEffect (0, 0)", dead);
            // The two leading spaces match an indented object named exactly Boss, not names that
            // only end in Boss.
            Assert.DoesNotContain("  Boss (", dead);
            string won = Play.Type("wait 12\nshow\n");
            Assert.Contains("GameOver_Item_1 (12, 8)", won);
            Assert.DoesNotContain("Tentacle_1 (", won);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim Victory", won);
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_1-5").IsPassed);
        }

        [Fact]
        public void A_challenge_locks_its_towers_forms_while_it_is_played_and_gives_the_slots_forms_back_after()
        {
            Fresh.Run(FormLocks, Opened("1-2"));
        }

        static void FormLocks()
        {
            Play.Start();
            Play.Type(ToMap);
            // Set on the map before the challenge so there is a non-zero form for the challenge to
            // reset and later restore.
            LocalTowerDataDic.LocalTowerData("Tower_Slime_Level2").towerFormType = 2;
            Play.Type(Challenge + Enter("1-2"));
            Assert.True(GameManager.IsChallenge);
            Assert.Equal(0, LocalTowerDataDic.LocalTowerData("Tower_Slime_Level2").towerFormType);

            // The challenge's enemies strike with magic.
            Play.Type("click LayerPanel/Middle/GameUi_NewLevelThingPanel/Close\n" + FirstFlag + "wait 2\n");
            // enemyList[0] needs an enemy within 2 s of the first flag.
            Assert.True(EnemyManager.Instance.enemyList[0].enemyDamager.normalCauseDamager.isMagicAttack);

            Play.Type("click LayerPanel/StaticUi/GameUi_GameDataPanel/SettingBtn\nclick LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/BackToMenu_Btn\nwait 4\n");
            Assert.Equal(SceneType.LevelMap, SceManager.CurSceneType);
            Assert.Equal(2, LocalTowerDataDic.LocalTowerData("Tower_Slime_Level2").towerFormType);
        }

        [Fact]
        public void The_1_3_wall_button_sets_the_giant_striking_for_its_whole_clip_which_kills_the_goblins_in_its_range()
        {
            Fresh.Run(Giant, Opened("1-3"));
        }

        /// <summary>The player walks up to the wall button, which lights with the second wave, and presses it.</summary>
        static void Giant()
        {
            Play.Start();
            // Walks right 2 s and up 1.5 s to the button, starts the waves, waits 11 s to call the
            // second wave, then waits 3.5 s more.
            Play.Type(ToMap + Enter("1-3") + "click LayerPanel/Middle/GameUi_NewLevelThingPanel/Close\npress <Keyboard>/d\nwait 2\nrelease <Keyboard>/d\n"
                + "press <Keyboard>/w\nwait 1.5\nrelease <Keyboard>/w\n" + FirstFlag + "wait 11\nclick WaveFlag_Panel/WaveFlag(Clone)\nwait 3.5\n");
            // A rise over this snapshot after E is how the kills in range are seen.
            int coins = CoinManager.Instance.CurrentCoin;
            string shown = Play.Type("press <Keyboard>/e\nwait 0.1\nrelease <Keyboard>/e\nwait 1.8\nshow\n");
            Assert.Contains("Gozilla (12, 8) sprite Gozilla anim Active", shown);
            Assert.True(CoinManager.Instance.CurrentCoin > coins);
        }

        [Fact]
        public void The_tutorials_ring_offers_only_its_first_tower_and_its_upgrade_only_one_branch()
        {
            Fresh.Run(Tutorial, Opened("0-1"));
        }

        static void Tutorial()
        {
            Play.Start();
            // 0.5 s of W brings the player to the ring; no Cell_1 in the listing means it offers
            // one tower.
            string ring = Play.Type(ToMap + Enter("0-1") + FirstFlag + "press <Keyboard>/w\nwait 0.5\nrelease <Keyboard>/w\nshow\n");
            Assert.Contains("Icon (-8, 3) sprite Tower_Durian", ring);
            Assert.DoesNotContain("Cell_1", ring);

            // Takes Cell_0, aims the mouse at 2, 0 and places with Space, then walks to the tower
            // and holds E for 2.5 s to open its upgrade.
            string upgrade = Play.Type("press <Keyboard>/leftShift\npress <Keyboard>/5\nwait 0.1\nrelease <Keyboard>/5\nrelease <Keyboard>/leftShift\n"
                + "click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_0\npress <Keyboard>/d\nwait 1.5\nrelease <Keyboard>/d\nmouse 2 0\nwait 0.1\n"
                + "press <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 1\npress <Keyboard>/d\nwait 1\nrelease <Keyboard>/d\n"
                + "press <Keyboard>/s\nwait 0.4\nrelease <Keyboard>/s\npress <Keyboard>/e\nwait 2.5\nrelease <Keyboard>/e\nwait 1\nshow\n");
            Assert.Contains("Tower_Durian(Clone) (2, 0)", upgrade);
            Assert.Contains("NextTower_1_Btn", upgrade);
            Assert.DoesNotContain("NextTower_2_Btn", upgrade);
        }
    }
}
