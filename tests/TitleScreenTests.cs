/*
 * Walks through the title screen from typed input and checks panels, music, save slots, options,
 * help and quit. Each fact runs step methods through Fresh.Run on a new data folder. The deletion
 * and options facts share one folder across several runs, so a later run reads what an earlier one
 * saved and the order of the runs matters.
 */
using audio;
using data;
using game;
using game.manager;
using so;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The start and the title screen, from the player's typed input.</summary>
    public class TitleScreenTests
    {
        const string Main = "LayerPanel/Middle/MainPanel/";

        [Fact]
        public void Title_shows_its_panels_the_logo_animation_and_fades_the_music_in()
        {
            Fresh.Run(TitleShows, Fresh.NewDataFolder());
        }

        static void TitleShows()
        {
            Play.Start();
            // At 1 s the panels and the Start text are up, but the music has not started.
            string early = Play.Type("wait 1\nshow\n");
            Assert.Contains("MainPanel", early);
            Assert.Contains("StartUi_LogoPanel", early);
            Assert.Contains("text \"Start\"", early);
            Assert.DoesNotContain("audio Title playing", early);

            // At 3.5 s the music plays mid-fade; at 6.5 s the logo is gone and the volume has
            // reached 1.
            Play.Type("wait 2.5\n");
            AudioSource music = AudioManager.Instance.GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Assert.InRange(music.volume, 0.01f, 0.99f);

            string later = Play.Type("wait 3\nshow\n");
            Assert.DoesNotContain("StartUi_LogoPanel", later);
            Assert.Equal(1f, music.volume);
            // The current version must be in the loaded settings and in LocalSettingThing.json, in
            // the folder DataManager.GetLoadPath returns for -1.
            Assert.Equal(Application.version, LocalSettingThing.GetDataHandler().Data.version);
            Assert.Contains(Application.version, System.IO.File.ReadAllText(
                System.IO.Path.Combine(DataManager.GetLoadPath(-1), "LocalSettingThing.json")));
        }

        [Fact]
        public void Choosing_a_save_slot_loads_it_and_starts_the_level_map()
        {
            Fresh.Run(ChooseSlot, Fresh.NewDataFolder());
        }

        static void ChooseSlot()
        {
            Play.Start();
            // Choosing Slot_2 must make 2 the loaded file index.
            string log = Play.Type("wait 3\nclick " + Main + "StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_2/Choose\nwait 1\n");
            Assert.Contains("LoadScene LevelMap", log);
            Assert.Equal(SceneType.LevelMap, SceManager.CurSceneType);
            Assert.Equal(2, DataManager.FileIndex);
        }

        [Fact]
        public void Deleting_a_slot_clears_its_play_time_and_keeps_the_other_slots()
        {
            // Run order: 3 s in slot 2, 5 s in slot 1, delete slot 1, then a fresh start reads
            // both slots back.
            string folder = Fresh.NewDataFolder();
            Fresh.Run(PlayInSlotTwo, folder);
            Fresh.Run(PlayInSlotOne, folder);
            Fresh.Run(DeleteSlotOne, folder);
            Fresh.Run(SlotOneStaysDeleted, folder);
        }

        /// <summary>
        /// Slot 2 plays 3 s and slot 1 plays 5 s, so the two times can be told apart.
        /// </summary>
        static void PlayInSlotTwo() => PlayInSlot(2, 3);

        static void PlayInSlotOne() => PlayInSlot(1, 5);

        /// <summary>Plays seconds in the slot (play time counts from the scene change), then quits from the level map's menu.</summary>
        static void PlayInSlot(int slot, int seconds)
        {
            Play.Start();
            Play.Type("wait 3\nclick " + Main + "StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_" + slot + "/Choose\n"
                + "wait " + seconds + "\nclick LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/SettingBtn\n"
                + "click LayerPanel/Middle/HomeUi_SettingPanel/Panel/Exit_Btn\n");
        }

        /// <summary>
        /// A slot's play time, read from the save handler at that index.
        /// </summary>
        static double PlayTime(int slot) => DataManager.Instance.LocalUserSaveThingHandlerList[slot].Data.runTime;

        static void DeleteSlotOne()
        {
            Play.Start();
            Play.Type("wait 3\nclick " + Main + "StartBtn\n");
            // Allows 0.1 s either way around the 5 s typed in PlayInSlotOne.
            Assert.InRange(PlayTime(1), 4.9, 5.1);
            Play.Type("click LayerPanel/Middle/SavePanel/Slot_1/Delete\n");
            Assert.Equal(0, PlayTime(1));
            // Deleting slot 1 must leave slot 2's 3 s alone.
            Assert.InRange(PlayTime(2), 2.9, 3.1);
        }

        static void SlotOneStaysDeleted()
        {
            Play.Start();
            // A new run with no clicks: the deletion must have been saved.
            Play.Type("wait 1\n");
            Assert.Equal(0, PlayTime(1));
            Assert.InRange(PlayTime(2), 2.9, 3.1);
        }

        [Fact]
        public void Options_change_the_language_of_the_title_and_keep_the_volume_for_the_next_start()
        {
            string folder = Fresh.NewDataFolder();
            Fresh.Run(ChangeOptions, folder);
            Fresh.Run(OptionsReadBack, folder);
        }

        static void ChangeOptions()
        {
            Play.Start();
            // Language Right once and Music Minus twice; the listing must show the title's start
            // text in the new language and 80%.
            string shown = Play.Type("wait 3\nclick " + Main + "OptionBtn\nclick LayerPanel/Middle/OptionPanel/Language/Right\n"
                + "click LayerPanel/Middle/OptionPanel/Music/Minus\nclick LayerPanel/Middle/OptionPanel/Music/Minus\nshow\n");
            Assert.Contains("text \"Начать\"", shown);
            Assert.DoesNotContain("text \"Start\"", shown);
            Assert.Contains("text \"80%\"", shown);
        }

        static void OptionsReadBack()
        {
            Play.Start();
            string shown = Play.Type("wait 1\nshow\n");
            Assert.Contains("text \"Начать\"", shown);
            Assert.True(AudioSetting.Instance.AudioMixer.GetFloat("MusicVolume", out float decibels));
            // The mixer holds decibels: 20 × log10(0.8) ≈ -1.938, compared to three decimals.
            Assert.Equal(20f * Mathf.Log10(0.8f), decibels, 3);
            // The options panel must read 80% again after the restart.
            Assert.Contains("text \"80%\"", Play.Type("click " + Main + "OptionBtn\nshow\n"));
        }

        [Fact]
        public void Help_opens_over_the_main_panel_and_closes()
        {
            Fresh.Run(Help, Fresh.NewDataFolder());
        }

        static void Help()
        {
            Play.Start();
            string open = Play.Type("wait 3\nclick " + Main + "HelpBtn\nwait 1\nshow\n");
            Assert.Contains("HelpPanel", open);
            // The main panel is hidden through its CanvasGroup alpha: 0 while help is open and 1
            // after Back.
            Assert.Equal(0f, GameObject.Find("MainPanel").GetComponent<CanvasGroup>().alpha);
            string closed = Play.Type("click LayerPanel/Middle/HelpPanel/Back\nwait 1\nshow\n");
            Assert.DoesNotContain("HelpPanel", closed);
            Assert.Equal(1f, GameObject.Find("MainPanel").GetComponent<CanvasGroup>().alpha);
        }

        [Fact]
        public void Quit_ends_the_game()
        {
            Fresh.Run(Quit, Fresh.NewDataFolder());
        }

        static void Quit()
        {
            Play.Start();
            Play.Type("wait 3\nclick " + Main + "QuitBtn\n");
            // QuitBtn must set Engine.QuitRequested.
            Assert.True(Engine.QuitRequested);
        }
    }
}
