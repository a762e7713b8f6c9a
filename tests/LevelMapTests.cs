/*
 * Checks the world map, its panels and the illustrated book through typed command scripts. Each
 * fact either runs one step or runs two with Fresh.Run on one folder. In the second case the later
 * step starts the game again and asserts only on state read back, so it depends on the first step
 * having quit or left the map in a way that stores the slot. Folders come from
 * Fresh.NewDataFolder, which is empty, or from Fresh.Slot with no passed levels and the hotkeys
 * on, which lets UnlockAll mark every level passed.
 */
using data;
using game;
using game.manager;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The level map and the illustrated book, from the player's typed input.</summary>
    public class LevelMapTests
    {
        /// <summary>
        /// Path prefixes are joined by concatenation, so both must keep their trailing slash.
        /// </summary>
        const string Map = "LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/";
        const string Middle = "LayerPanel/Middle/";

        /// <summary>The title's start button, then the slot's choose button; the map has loaded and shows after 4 s.</summary>
        static string ToMap(int slot = 0) =>
            "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_" + slot + "/Choose\nwait 4\n";

        /// <summary>Quits from the map's menu, which saves the slot.</summary>
        const string Quit = "click " + Map + "SettingBtn\nclick " + Middle + "HomeUi_SettingPanel/Panel/Exit_Btn\n";

        /// <summary>Left Shift and 0: every level of the slot passed.</summary>
        const string UnlockAll = "press <Keyboard>/leftShift\npress <Keyboard>/0\nwait 0.1\nrelease <Keyboard>/0\nrelease <Keyboard>/leftShift\n";

        /// <summary>Back to the title from the map's menu and into the same slot again.</summary>
        static readonly string Reload = "click " + Map + "SettingBtn\nclick " + Middle + "HomeUi_SettingPanel/Panel/BackToMenu_Btn\nwait 4\n" + ToMap();

        [Fact]
        public void A_chosen_slot_shows_the_map_whose_hero_choice_is_kept_and_whose_menu_reaches_options_help_and_the_title()
        {
            // A new empty folder; both runs below share it.
            string folder = Fresh.NewDataFolder();
            Fresh.Run(ChooseHero, folder);
            // Passes only if the hero picked in ChooseHero is the current hero after a new start.
            Fresh.Run(HeroStaysChosen, folder);
        }

        static void ChooseHero()
        {
            Play.Start();
            string map = Play.Type(ToMap() + "show\n");
            Assert.Contains("LevelMapUi_WorldMap_Panel", map);
            Assert.Contains("OpenHeroUiArea", map);
            Assert.Contains("audio LevelMap playing", map);
            // The map counts as play state, not just a menu.
            Assert.Equal(GameState.Play, GameManager.GameState);

            // The hero area opens the hero panel; picking the Witch is expected to show her first
            // skill icon and her name.
            string heroes = Play.Type("click OpenHeroUiArea\nclick " + Middle + "HomeUi_HeroPanel/HeroList/Hero_Witch\nshow\n");
            Assert.Contains("Icon (0, 0) sprite Skill_Hero_Witch_1", heroes);
            Assert.Contains("text \"Witch\"", heroes);

            // The hero panel is closed before the map's setting button is clicked.
            string menu = Play.Type("click " + Middle + "HomeUi_HeroPanel/CloseBtn\nclick " + Map + "SettingBtn\nclick "
                + Middle + "HomeUi_SettingPanel/Panel/Options_Btn\nshow\n");
            Assert.Contains("OptionPanel", menu);
            string help = Play.Type("click " + Middle + "OptionPanel/Back\nclick " + Middle + "HomeUi_SettingPanel/Panel/Help_Btn\nshow\n");
            Assert.Contains("HelpPanel", help);
            // The help panel is closed first, then the menu leads back to the title; after 4 s the
            // scene is GameStart.
            Play.Type("click " + Middle + "HelpPanel/Back\nclick " + Middle + "HomeUi_SettingPanel/Panel/BackToMenu_Btn\nwait 4\n");
            Assert.Equal(SceneType.GameStart, SceManager.CurSceneType);
            // Quits from the title, which ends this run.
            Play.Type("click LayerPanel/Middle/MainPanel/QuitBtn\n");
        }

        static void HeroStaysChosen()
        {
            Play.Start();
            Play.Type(ToMap());
            Assert.Equal("Hero_Witch", LocalHeroDataDic.curChooseHeroData.Name);
        }

        [Fact]
        public void A_talent_is_taken_only_below_a_taken_one_and_stays_taken()
        {
            string folder = Fresh.NewDataFolder();
            Fresh.Run(TakeTalents, folder);
            Fresh.Run(TalentsStayTaken, folder);
        }

        /// <summary>
        /// The talent names follow Talent_row_column, and the checks below rely on the row order.
        /// </summary>
        const string Support = Middle + "HomeUi_TalentPanel/Support/";

        static void TakeTalents()
        {
            Play.Start();
            // Talent_1_0 is clicked before the talent above it is taken, and is expected to stay
            // locked.
            Play.Type(ToMap() + "click OpenTalentUiArea\nclick " + Support + "Talent_1_0\n");
            Assert.False(LocalTalentThing.GetLocalSkillData("Support_Talent_1_0").isUnlock);
            // Order matters: Talent_2_0 is clicked while 1_0 is still locked, so it is refused,
            // and 1_0 then succeeds because 0_0 is now taken. Swapping the last two clicks would
            // unlock both.
            string shown = Play.Type("click " + Support + "Talent_0_0\nclick " + Support + "Talent_2_0\nclick " + Support + "Talent_1_0\nshow\n");
            Assert.True(LocalTalentThing.GetLocalSkillData("Support_Talent_0_0").isUnlock);
            Assert.True(LocalTalentThing.GetLocalSkillData("Support_Talent_1_0").isUnlock);
            Assert.False(LocalTalentThing.GetLocalSkillData("Support_Talent_2_0").isUnlock);
            // Clicking a talent that is already taken shows its description.
            Assert.Contains("The core gets 5 hp and you start with 100 coins.", Play.Type("click " + Support + "Talent_0_0\nshow\n"));
            // Quit through the map menu, so TalentsStayTaken can read the talents back.
            Play.Type(Quit);
        }

        static void TalentsStayTaken()
        {
            Play.Start();
            Play.Type(ToMap());
            Assert.True(LocalTalentThing.GetLocalSkillData("Support_Talent_1_0").isUnlock);
            // 1_1 was never clicked, so it must still be locked after reload.
            Assert.False(LocalTalentThing.GetLocalSkillData("Support_Talent_1_1").isUnlock);
        }

        [Fact]
        public void Passed_levels_open_the_next_city_their_towers_and_forms_which_are_kept_in_the_slot()
        {
            // No passed levels, not even the tutorial, but the hotkeys are on, so UnlockAll works
            // in this slot.
            string folder = Fresh.Slot(new string[0], true);
            Fresh.Run(EquipTowerAndForm, folder);
            Fresh.Run(TowerAndFormStay, folder);
        }

        const string Hotpot = Middle + "HomeUi_TowerPanel/TowerGroups/Hotpot/Towers/";

        static void EquipTowerAndForm()
        {
            Play.Start();
            string map = Play.Type(ToMap() + "click " + Map + "Cities/New_Level_1-1\nshow\n");
            // With nothing passed, clicking city 1-1 opens no level panel.
            Assert.DoesNotContain("HomeUi_Level_Panel", map);

            // Locked: the sniper's equip button is hidden until its level is passed.
            string towers = Play.Type("click OpenTowerUiArea\nshow\n");
            // The shown tree puts Choose on the next line under its tower at fixed indentation,
            // and \r is stripped so the match also holds with Windows line endings. A change in
            // indentation width would make this check pass for the wrong reason.
            Assert.DoesNotContain("Tower_Sniper_Level2 (0, 0)\n              Choose", towers.Replace("\r", ""));
            // The map reads what is passed when it loads: back to the title and in again.
            Play.Type("click " + Middle + "HomeUi_TowerPanel/CloseBtn\n" + UnlockAll + Reload + "click OpenTowerUiArea\nclick " + Hotpot
                + "Tower_Sniper_Level2/Detail\nclick " + Hotpot + "Tower_Sniper_Level2/Choose\nclick "
                + Middle + "HomeUi_TowerPanel/TowerFormPanel/Form_2\n");
            // Choose put the sniper in the Hotpot's second upgrade; the first stays
            // Tower_MG_Level2.
            Assert.Equal("Tower_Sniper_Level2", LocalTowerThing.GetLocalBasicTowerData("Tower_Hotpot").NextTower_2);
            Assert.Equal("Tower_MG_Level2", LocalTowerThing.GetLocalBasicTowerData("Tower_Hotpot").NextTower_1);

            // Now that the levels have passed, the same city click opens the level panel.
            string level = Play.Type("click " + Middle + "HomeUi_TowerPanel/CloseBtn\nclick " + Map + "Cities/New_Level_1-1\nshow\n");
            Assert.Contains("text \"Level 1-1\"", level);
            // No wait follows the start click, yet the scene and level id are checked right away.
            Play.Type("click " + Middle + "HomeUi_Level_Panel/StartBtn\n");
            Assert.Equal(SceneType.Level, SceManager.CurSceneType);
            Assert.Equal("New_Level_1-1", GameManager.LevelScriptObj.LevelId);
        }

        static void TowerAndFormStay()
        {
            Play.Start();
            // Enters the map only; the tower panel is never opened in this run.
            Play.Type(ToMap());
            Assert.Equal("Tower_Sniper_Level2", LocalTowerThing.GetLocalBasicTowerData("Tower_Hotpot").NextTower_2);
            // Form 2 comes from the Form_2 click in the tower form panel.
            Assert.Equal(2, LocalTowerDataDic.LocalTowerData("Tower_Sniper_Level2").towerFormType);
            // The passes made by UnlockAll also come back from the folder.
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_5-3").IsPassed);
        }

        [Fact]
        public void The_book_opens_a_boss_once_its_map_is_passed_and_keeps_unmet_enemies_locked()
        {
            // One run only: everything is checked within the same start.
            string folder = Fresh.Slot(new string[0], true);
            Fresh.Run(OpenBook, folder);
        }

        const string Book = Middle + "GameUi_IllustratedPanel/";

        static void OpenBook()
        {
            Play.Start();
            string bosses = Play.Type(ToMap() + "click " + Map + "BookBtn\nclick " + Book + "BossEnemyBookBtn\nshow\n");
            // A boss sprite line followed by a Lock line at 12 spaces of indentation means the
            // boss is still locked before any pass.
            Assert.Contains("sprite Level_1_5_Boss_Boss\n            Lock", bosses.Replace("\r", ""));
            // The book reads passes on load, so the map is reloaded after the unlock.
            Play.Type(UnlockAll + Reload);
            string book = Play.Type("click " + Map + "BookBtn\nshow\n");
            // The goblin stays locked although every level is passed; enemies open in the book
            // only when met in a level, as LevelTests.Win checks.
            Assert.Contains("sprite Goblin\n            Lock", book.Replace("\r", ""));
            string passed = Play.Type("click " + Book + "BossEnemyBookBtn\nshow\n");
            // After the passes, no Lock follows the boss sprite.
            Assert.DoesNotContain("sprite Level_1_5_Boss_Boss\n            Lock", passed.Replace("\r", ""));
        }
    }
}
