/*
 * Drives the game as a player would: each step types a command script through Play.Type into a
 * data folder made by Fresh.Slot, then asserts on the returned text or on live game state. Facts
 * that must see a saved result run two steps with Fresh.Run on one folder, and the second step
 * calls Play.Start again, so it passes only if the first step's changes come back from that
 * folder. Scripts are plain concatenations of the newline-ended fragments below. They must follow
 * screen order: ToMap before ToLevel, and ToLevel before any click inside a level.
 */
using System.Text.RegularExpressions;
using data;
using GridSystem;
using Xunit;

namespace Tests
{
    /// <summary>The home systems and tools: the package, the languages, the developer's hotkeys and play time.</summary>
    public class HomeTests
    {
        /// <summary>A slot past the tutorial (0-1), with the developer's hotkeys on or off.</summary>
        static string Slot(bool editor) => Fresh.Slot(new[] { "0-1" }, editor);

        /// <summary>
        /// Ends in a newline, like every fragment here, so fragments join by plain string
        /// concatenation into one script.
        /// </summary>
        const string ToMap = "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n";

        /// <summary>
        /// Clicks a city on the world map, so it only works after ToMap has left the map on screen.
        /// </summary>
        const string ToLevel = "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-1\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        /// <summary>
        /// One full left click wherever the last mouse command put the pointer, which is how a held
        /// equipment is put down.
        /// </summary>
        const string Press = "press <Mouse>/leftButton\nwait 0.1\nrelease <Mouse>/leftButton\nwait 0.3\n";

        /// <summary>
        /// Leaves from the in-level pause menu. StillPacked then expects to find the package as
        /// Pack left it.
        /// </summary>
        const string Quit = "click LayerPanel/StaticUi/GameUi_GameDataPanel/SettingBtn\nclick LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/Exit_Btn\n";

        [Fact]
        public void An_equipment_picked_up_goes_into_a_free_place_of_the_package_is_refused_on_a_taken_one_and_is_kept()
        {
            // One folder for both runs, so the second run reads what the first one stored.
            string folder = Slot(false);
            Fresh.Run(Pack, folder);
            Fresh.Run(StillPacked, folder);
        }

        static void Pack()
        {
            Play.Start();
            // The first sword is picked up into the package's grid and put down two cells up from (1, 0).
            string packed = Play.Type(ToMap + ToLevel + "click LevelItem_New_Level_1-1(Clone)/Equipment_Sword_1\nmouse 1.5 1.5\nwait 0.1\n" + Press + "show\n");
            // Three checks that the pick-up landed: the sword is listed at (1, 0), its level
            // object is gone, and package cell (1, 1) is 占用.
            Assert.Contains("Sword (1, 0)", packed);
            Assert.DoesNotContain("Equipment_Sword_1", packed);
            Assert.Equal(UiGridObject.EState.占用, Package_Panel.Instance.Grid.GetGridObject(1, 1).State);

            // The second, over the first, is refused: it stays where it lay.
            string refused = Play.Type("click LevelItem_New_Level_1-1(Clone)/Equipment_Sword_2\nmouse 1.5 1.5\nwait 0.1\n" + Press + "show\n");
            // (-12, -2) is where the second sword lay in the level; an unchanged position means
            // the drop was refused.
            Assert.Contains("Equipment_Sword_2 (-12, -2)", refused);
            // Still one entry in the package data, so the refused sword was not added alongside
            // the first.
            Assert.Single(LocalPackageThingList());

            // Put down with its upper cell above the grid, it is refused too, and not lost.
            string off = Play.Type("click LevelItem_New_Level_1-1(Clone)/Equipment_Sword_2\nmouse 4.5 4.5\nwait 0.1\n" + Press + "show\n");
            Assert.Contains("Equipment_Sword_2 (-12, -2)", off);
            Assert.Single(LocalPackageThingList());
            // Quit last, so that StillPacked finds this slot's package.
            Play.Type(Quit);
        }

        /// <summary>
        /// Fully qualified because System.Collections.Generic is not imported here; returns the
        /// live list, not a copy made for the check.
        /// </summary>
        static System.Collections.Generic.List<EquipmentSystem.LocalPackageData> LocalPackageThingList() => EquipmentSystem.LocalPackageThing.GetData().localPackageDataList;

        static void StillPacked()
        {
            Play.Start();
            Play.Type(ToMap + ToLevel);
            // After a fresh start, cell (1, 0) is still taken and the first entry is the sword, so
            // the package was restored from the slot.
            Assert.Equal(UiGridObject.EState.占用, Package_Panel.Instance.Grid.GetGridObject(1, 0).State);
            Assert.Equal("Sword", LocalPackageThingList()[0].equipmentName);
        }

        [Fact]
        public void A_title_text_and_a_level_text_follow_the_language_chosen()
        {
            Fresh.Run(Language, Slot(false));
        }

        static void Language()
        {
            Play.Start();
            // Language/Right steps the option to the next language; the start button is expected
            // to read in Russian.
            string title = Play.Type("wait 3\nclick LayerPanel/Middle/MainPanel/OptionBtn\nclick LayerPanel/Middle/OptionPanel/Language/Right\nshow\n");
            Assert.Contains("text \"Начать\"", title);
            // Back out of options and on into the map, so the chosen language must carry across
            // panels and the scene load.
            string map = Play.Type("click LayerPanel/Middle/OptionPanel/Back\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
                + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-1\nshow\n");
            Assert.Contains("Name (0, 0) text \"Уровень 1-1\"", map);
        }

        [Fact]
        public void With_the_editor_on_the_hotkeys_act_and_with_it_off_they_do_nothing_and_play_time_grows_in_a_level()
        {
            // Two separate folders: one slot with the hotkeys on, one with them off.
            Fresh.Run(EditorOn, Slot(true));
            Fresh.Run(EditorOff, Slot(false));
        }

        /// <summary>
        /// Left Shift stays held while 0 is pressed and released, so the game sees the two keys
        /// together.
        /// </summary>
        const string UnlockAll = "press <Keyboard>/leftShift\npress <Keyboard>/0\nwait 0.1\nrelease <Keyboard>/0\nrelease <Keyboard>/leftShift\n";

        /// <summary>
        /// Map menu to the title; the 4 s wait lets the title scene finish loading.
        /// </summary>
        const string BackToTitle = "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/SettingBtn\nclick LayerPanel/Middle/HomeUi_SettingPanel/Panel/BackToMenu_Btn\nwait 4\n";

        static void EditorOn()
        {
            Play.Start();
            // Unlock, go back to the title and enter the map again, so the map is rebuilt after
            // the unlock.
            Play.Type(ToMap + UnlockAll + BackToTitle + ToMap);
            // 5-3 serves as the mark that every level has passed.
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_5-3").IsPassed);
            // Every city open: none shows its lock.
            Assert.DoesNotContain("Lock (0, 0) sprite Lock", Play.Type("show\n"));
        }

        static void EditorOff()
        {
            Play.Start();
            Play.Type(ToMap + UnlockAll);
            // With the hotkeys off the same keys change nothing: even 1-1 stays unpassed.
            Assert.False(LocalLevelThing.LocalLevelDataDic.Get("New_Level_1-1").IsPassed);

            // Some 35 s played, 15 of them in level 1-1: the slot shows the time on the title.
            string saves = Play.Type(ToLevel + "wait 15\nclick LayerPanel/StaticUi/GameUi_GameDataPanel/SettingBtn\nclick LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/BackToMenu_Btn\nwait 4\n"
                + BackToTitle + "click LayerPanel/Middle/MainPanel/StartBtn\nshow\n");
            // Takes the first TimeText value ending in s. If none is found the group is empty and
            // int.Parse throws a FormatException, which fails the check.
            int seconds = int.Parse(Regex.Match(saves, "TimeText \\(0, 0\\) text \"(\\d+)s\"").Groups[1].Value);
            // The scripted waits add up to 3 + 4 + 5 + 15 + 4 + 4 = 35 s; the range leaves room on
            // either side.
            Assert.InRange(seconds, 28, 40);
        }
    }
}
