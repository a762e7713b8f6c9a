/*
 * Plays level 1-1 through typed command scripts on a slot whose tutorial is passed, checking the
 * HUD, the waves, building and selling, winning, losing, the pause menu and game speed. ToLevel
 * always comes first and leaves the player standing in the level. The other fragments assume the
 * position that fragment, or the one before it, left, so movement fragments only work in the order
 * used here. Coins and Line read values out of the text that show returns, and the checks compare
 * those readings across successive calls.
 */
using System.Text.RegularExpressions;
using data;
using Enemy;
using game;
using game.manager;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Playing level 1-1, from the player's typed input.</summary>
    public class LevelTests
    {
        const string Hud = "LayerPanel/StaticUi/GameUi_GameDataPanel/";

        /// <summary>A slot whose player has finished the tutorial (0-1), so that 1-1 is open.</summary>
        static string TutorialDone() => Fresh.Slot(new[] { "0-1" }, false);

        /// <summary>Title, slot 0, the map's city 1-1 and its start; the player has fallen in after 5 s.</summary>
        const string ToLevel = "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-1\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        /// <summary>
        /// Clicks the first wave flag; until then no enemies come and no coins are paid.
        /// </summary>
        const string FirstFlag = "click WaveFlag_Panel/FirstWaveFlag(Clone)\n";

        /// <summary>From where the player lands, up into the altar, whose ring opens.</summary>
        const string ToAltar = "press <Keyboard>/w\nwait 0.5\nrelease <Keyboard>/w\n";

        /// <summary>
        /// Cell_2 of the tower ring is the Hotpot, as the placed Tower_Hotpot shows. The ring only
        /// opens after ToAltar.
        /// </summary>
        const string BuyHotpot = "click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_2\n";

        /// <summary>From the altar to the right, within reach of the build spot at (2, 0), aimed at it, and thrown there.</summary>
        const string PlaceAtSpot1 = "press <Keyboard>/d\nwait 1.5\nrelease <Keyboard>/d\nmouse 2 0\nwait 0.1\npress <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 1\n";

        /// <summary>
        /// Reads the last CoinText value in the shown text through the ^1 index. An empty match
        /// list throws ArgumentOutOfRangeException, and a missing number throws from int.Parse.
        /// </summary>
        static int Coins(string shown) => int.Parse(Regex.Matches(shown, "CoinText \\(0, 0\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        /// <summary>
        /// The whole line, indentation included, of the first node whose name is followed by a
        /// space, or an empty string if there is none. Multiline makes ^ and $ match at each line.
        /// Comparing Line(first, "Goblin(Clone)") with a later call shows whether the goblin moved.
        /// </summary>
        static string Line(string shown, string name) => Regex.Match(shown, "^ *" + Regex.Escape(name) + " .*$", RegexOptions.Multiline).Value;

        [Fact]
        public void Entering_a_level_builds_its_map_HUD_hero_and_player_and_starts_play()
        {
            // Uses a new slot with the tutorial passed, so city 1-1 is open.
            Fresh.Run(EnterLevel, TutorialDone());
        }

        static void EnterLevel()
        {
            Play.Start();
            string shown = Play.Type(ToLevel + "show\n");
            Assert.Equal("New_Level_1-1", GameManager.LevelScriptObj.LevelId);
            Assert.Equal(GameState.Play, GameManager.GameState);
            // The level's starting values: 10 core hp, wave 1 of 3, the flag at (16, 6), the
            // player at (-8, 0) and a nav point at (-14, -4).
            Assert.Contains("CoreHpText (0, 0) text \"10\"", shown);
            Assert.Contains("WaveText (0, 0) text \"1/3\"", shown);
            Assert.Contains("FirstWaveFlag(Clone) (16, 6)", shown);
            Assert.Contains("Hero_Alice(Clone)", shown);
            Assert.Contains("Player (-8, 0)", shown);
            Assert.Contains("NavPoint(Clone) (-14, -4)", shown);
        }

        [Fact]
        public void The_first_flag_starts_the_waves_whose_enemies_walk_their_path_and_a_wave_called_early_pays_more()
        {
            Fresh.Run(Waves, TutorialDone());
        }

        static void Waves()
        {
            Play.Start();
            // Another 5 s without clicking the flag leaves the enemy list empty, so the waves wait
            // for the flag.
            Play.Type(ToLevel + "wait 5\n");
            Assert.Empty(EnemyManager.Instance.enemyList);

            string first = Play.Type(FirstFlag + "wait 2\nshow\n");
            string later = Play.Type("wait 1\nshow\n");
            Assert.Equal(130, Coins(first));
            // The goblin's line differs between 2 s and 3 s after the flag, so it is walking.
            Assert.NotEqual(Line(first, "Goblin(Clone)"), Line(later, "Goblin(Clone)"));
            Assert.Contains("Goblin(Clone) (1", first);

            // The second wave's flag comes when its mark is passed, and counts down from there.
            string flag = Play.Type("wait 9\nshow\n");
            // 9 s later the second wave's flag stands at the first flag's place, idle.
            Assert.Contains("WaveFlag(Clone) (16, 6) sprite Flag anim Idle_0", flag);
            // Coins(flag) is read before this click, so the difference below is only what calling
            // the wave paid.
            string called = Play.Type("click WaveFlag_Panel/WaveFlag(Clone)\nwait 0.5\nshow\n");
            Assert.Contains("WaveText (0, 0) text \"2/3\"", called);
            // The first wave's 40 coins, the second's 30 and most of its 40 for calling it 13 s early.
            Assert.InRange(Coins(called) - Coins(flag), 90, 110);
        }

        [Fact]
        public void A_tower_is_bought_only_with_its_coins_carried_to_a_free_point_where_it_kills_and_is_sold_back()
        {
            Fresh.Run(BuildAndSell, TutorialDone());
        }

        static void BuildAndSell()
        {
            Play.Start();
            string refused = Play.Type(ToLevel + ToAltar + BuyHotpot + "wait 0.5\nshow\n");
            // Before the first flag there are 0 coins, so the purchase is refused and nothing is
            // held.
            Assert.Equal(0, Coins(refused));
            Assert.False(Player.PlayerController.isHolding);

            string bought = Play.Type(FirstFlag + "wait 0.5\n" + BuyHotpot + "wait 0.5\nshow\n");
            // Coins go from 130 to 60 after the flag, so the Hotpot costs 70.
            Assert.Equal(60, Coins(bought));
            Assert.True(Player.PlayerController.isHolding);

            string placed = Play.Type(PlaceAtSpot1 + "show\n");
            Assert.Contains("Tower_Hotpot(Clone) (2, 0)", placed);
            // The spot at (2, 0) now holds the tower and plays PutDown.
            Assert.Contains("BuildSpot_1 (2, 0) anim PutDown", placed);

            // The goblins walk into its range: each one it kills pays 8.
            Play.Type("wait 12\n");
            // 60 left after buying, plus 8 for one kill, gives 68: at least one goblin died.
            Assert.True(Coins(Play.Type("show\n")) >= 68);

            int before = Coins(Play.Type("show\n"));
            // Onto the tower, which the player picks up, and back into the altar, which buys it back.
            string sold = Play.Type("press <Keyboard>/d\nwait 1\nrelease <Keyboard>/d\npress <Keyboard>/s\nwait 0.55\nrelease <Keyboard>/s\n"
                + "press <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 1\n"
                + "press <Keyboard>/a\nwait 2.5\nrelease <Keyboard>/a\n" + ToAltar.Replace("0.5", "0.75")
                + "click GameUi_SellTower_Panel(Clone)/SellIcon\nwait 0.5\nshow\n");
            // 70 is what the tower cost in this run, so at least that much comes back.
            Assert.True(Coins(sold) >= before + 70);
            // The spot returns to Idle once its tower is gone.
            Assert.Contains("BuildSpot_1 (2, 0) anim Idle", sold);
            Assert.DoesNotContain("Tower_Hotpot(Clone) (2, 0)", sold);
        }

        [Fact]
        public void A_won_level_saves_its_pass_opens_the_next_city_and_shows_its_reward_and_met_enemies_on_the_map()
        {
            string folder = TutorialDone();
            Fresh.Run(Win, folder);
        }

        static void Win()
        {
            Play.Start();
            // Wave started, Hotpot placed at spot 1, speed 2, then 55 s of waiting.
            string won = Play.Type(ToLevel + FirstFlag + "wait 0.5\n" + ToAltar + BuyHotpot + PlaceAtSpot1
                + "click " + Hud + "Speed_2_Btn\nwait 55\nshow\n");
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", won);
            // The pass is set in the level data as soon as the level is won.
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_1-1").IsPassed);

            // 3 s on the victory panel, then Home and 4 s for the map to load.
            string map = Play.Type("wait 3\nclick LayerPanel/Middle/GameUi_SettlementPanel/Btn/Home_Btn\nwait 4\nshow\n");
            Assert.Contains("Name (0, 0) text \"Snake Assassin I\"", map);
            // 1-2 opens (no lock under it), 1-3 stays locked.
            Assert.Matches("New_Level_1-2 [^\n]*\n *New_Level_1-3 [^\n]*\n *Lock", map.Replace("\r", ""));
            // The reward panel is closed before the book button can be clicked.
            string book = Play.Type("click LayerPanel/Middle/Homeui_RewardPanel/CloseBtn\nclick LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/BookBtn\nshow\n");
            // The goblins met in the level are open in the book; the goblin archer, never met, is not.
            Assert.DoesNotContain("sprite Goblin\n            Lock", book.Replace("\r", ""));
            Assert.Contains("sprite GoblinArcher\n            Lock", book.Replace("\r", ""));
        }

        [Fact]
        public void A_lost_level_shows_the_lose_settlement_whose_retry_starts_it_again()
        {
            Fresh.Run(Lose, TutorialDone());
        }

        static void Lose()
        {
            Play.Start();
            // No tower is built, so at double speed the waves bring the core to 0 within 50 s.
            string lost = Play.Type(ToLevel + FirstFlag + "click " + Hud + "Speed_2_Btn\nwait 50\nshow\n");
            Assert.Contains("CoreHpText (0, 0) text \"0\"", lost);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim LoseIdle", lost);
            // A lost level leaves 1-1 unpassed.
            Assert.False(LocalLevelThing.LocalLevelDataDic.Get("New_Level_1-1").IsPassed);

            string again = Play.Type("click LayerPanel/Middle/GameUi_SettlementPanel/Btn/Retry_Btn\nwait 5\nshow\n");
            // Retry restores the core's 10 hp and the first flag, and the settlement panel is
            // gone.
            Assert.Contains("CoreHpText (0, 0) text \"10\"", again);
            Assert.Contains("FirstWaveFlag(Clone) (16, 6)", again);
            Assert.DoesNotContain("GameUi_SettlementPanel", again);
        }

        [Fact]
        public void The_pause_menus_back_to_the_map_leaves_the_levels_waves_behind_and_a_level_entered_again_plays_its_own()
        {
            Fresh.Run(BackToMap, TutorialDone());
        }

        static void BackToMap()
        {
            Play.Start();
            // Leaves 3 s after the waves start, then waits 30 s on the map, long enough for the
            // waves to have come had they kept running.
            string map = Play.Type(ToLevel + FirstFlag + "wait 3\nclick " + Hud + "SettingBtn\n"
                + "click LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/BackToMenu_Btn\nwait 30\nshow\n");
            // Any exception in the shown text fails the check, as does wave or enemy handling left
            // on the map.
            Assert.DoesNotContain("Exception", map);
            Assert.Contains("LevelMapUiManger", map);
            Assert.DoesNotContain("WaveFlag_Panel", map);
            Assert.DoesNotContain("EnemyManager", map);

            string again = Play.Type("click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-1\n"
                + "click LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n" + FirstFlag + "wait 4\nshow\n");
            // A goblin 4 s after the new flag comes from the newly entered level's own wave.
            Assert.Contains("Goblin(Clone)", again);
        }

        [Fact]
        public void The_pause_menu_stops_time_until_resumed_and_speed_two_runs_it_twice_as_fast()
        {
            Fresh.Run(PauseAndSpeed, TutorialDone());
        }

        static void PauseAndSpeed()
        {
            Play.Start();
            Play.Type(ToLevel + FirstFlag + "wait 3\n");
            string paused = Play.Type("click " + Hud + "SettingBtn\nshow\n");
            string stillPaused = Play.Type("wait 5\nshow\n");
            Assert.Contains("GameUi_LevelSettingPanel", paused);
            // During 5 s of pause the goblin's line stays the same, so it does not move.
            Assert.Equal(Line(paused, "Goblin(Clone)"), Line(stillPaused, "Goblin(Clone)"));

            // Time.time is read just before resuming; 1 s of waiting at normal speed should add
            // about 1.
            float resumed = Time.time;
            Play.Type("click LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/Resume_Btn\nwait 1\n");
            Assert.InRange(Time.time - resumed, 0.95f, 1.1f);

            // Opened, resumed and opened again at once, while its fade away still runs: the menu stays in sight.
            Play.Type("click " + Hud + "SettingBtn\nclick LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/Resume_Btn\nclick " + Hud + "SettingBtn\nwait 1\n");
            // Alpha 1 means the reopened menu is fully shown and not left faded out by the earlier
            // resume.
            Assert.Equal(1f, GameObject.Find("GameUi_LevelSettingPanel").GetComponent<CanvasGroup>().alpha);
            // Resumed, so the speed check below starts with time running.
            Play.Type("click LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/Resume_Btn\nwait 0.5\n");

            float fast = Time.time;
            string speed = Play.Type("click " + Hud + "Speed_2_Btn\nwait 1\nshow\n");
            // At speed 2, one waited second adds about 2 to Time.time.
            Assert.InRange(Time.time - fast, 1.9f, 2.1f);
            // The speed button now offers speed 1.
            Assert.Contains("Speed_1_Btn", speed);
        }
    }
}
