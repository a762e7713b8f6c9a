/*
 * Checks what the player sees and hears around play by typing input scripts and reading the
 * listing that Play.Type returns after show. Each fact gives Fresh.Run a step method and a data
 * folder, usually a slot from Opened where every earlier level is passed. Text and Camera pull
 * single values out of that listing with regular expressions. Other checks read GameManager,
 * Camera.main or the music's AudioSource directly between scripts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using audio;
using game;
using game.manager;
using other;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>What talks to the player around the play: dialogues, pop-ups, camera, cursor and tooltips, sound.</summary>
    public class PresentationTests
    {
        /// <summary>
        /// Level order: "0-1", then 1-1 to 1-5, 2-1 to 2-5 and so on to 5-5, 26 names in all.
        /// </summary>
        static readonly string[] Levels = new[] { "0-1" }.Concat(Enumerable.Range(1, 5).SelectMany(m => Enumerable.Range(1, 5).Select(i => m + "-" + i))).ToArray();

        /// <summary>A slot whose player has passed every level before the given one, with the developer's hotkeys on.</summary>
        static string Opened(string level) => Fresh.Slot(Levels.TakeWhile(l => l != level), true);

        const string ToMap = "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n";

        /// <summary>
        /// Includes ToMap, so one call goes from the title into the level.
        /// </summary>
        static string Enter(string level) => ToMap + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level
            + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        const string MouseClick = "press <Mouse>/leftButton\nwait 0.1\nrelease <Mouse>/leftButton\nwait 0.1\n";

        /// <summary>
        /// Finds the first line, after any indent, that holds name, a bracketed position and text,
        /// and returns the quoted text; SpeakerText (0, 5) text "Sniper:" gives Sniper:.
        /// </summary>
        static string Text(string shown, string name) => Regex.Match(shown, "^ *" + name + " \\([^)]*\\) text \"([^\"]*)\"", RegexOptions.Multiline).Groups[1].Value;

        [Fact]
        public void A_dialog_shows_its_lines_with_their_speaker_and_look_one_by_one_and_the_level_goes_on_when_it_ends()
        {
            // With 3-5, the levels 0-1 and 1-1 through 3-4 are passed, 15 in all.
            Fresh.Run(Dialog, Opened("3-5"));
        }

        static void Dialog()
        {
            Play.Start();
            string first = Play.Type(Enter("3-5") + "wait 2\nshow\n");
            Assert.Equal("Sniper:", Text(first, "SpeakerText"));
            Assert.Contains("Look (0, 0) sprite Idle_1", first);
            Assert.Equal("That egg is moving again. Don't get too close.", Text(first, "DialogueText"));

            // A click starts the next line, which types itself out; a click while it types shows all of it.
            string typing = Play.Type(MouseClick + "wait 0.3\nshow\n");
            Assert.Contains("Look (0, 0) sprite Idle_2", typing);
            const string second = "I'll cover you from up here. Hold back what comes out of the sea first.";
            // xunit's StartsWith takes the prefix first, so this checks that the full second line
            // begins with the text typed so far; NotEqual checks that typing has not finished
            // after 0.3 s.
            Assert.StartsWith(Text(typing, "DialogueText"), second);
            Assert.NotEqual(second, Text(typing, "DialogueText"));
            // A click mid-typing shows the whole line, with no wait.
            Assert.Equal(second, Text(Play.Type(MouseClick + "show\n"), "DialogueText"));

            // The last line, then the level goes on: the panel goes and the first wave's flag comes.
            string last = Play.Type(MouseClick + "wait 2\nshow\n");
            Assert.StartsWith("The tower's cannon needs time", Text(last, "DialogueText"));
            string on = Play.Type(MouseClick + "wait 1\nshow\n");
            Assert.DoesNotContain("Dialog_Panel", on);
            Assert.Contains("FirstWaveFlag(Clone)", on);
        }

        [Fact]
        public void A_new_enemy_brings_its_card_once_whose_pop_up_pauses_the_game_until_closed()
        {
            Fresh.Run(NewEnemy, Opened("1-1"));
        }

        const string List = "LayerPanel/StaticUi/GameUi_NewThingPanel/List/";

        static void NewEnemy()
        {
            Play.Start();
            string card = Play.Type(Enter("1-1") + "click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 1\nshow\n");
            Assert.Contains("NewEnemyThing(Clone)", card);

            // Clicking a card in List opens its pop-up, which keeps the game paused until Close.
            string popUp = Play.Type("click " + List + "NewEnemyThing(Clone)\nshow\n");
            Assert.Equal("Goblin", Text(popUp, "NameText"));
            Assert.Equal(GameState.Pause, GameManager.GameState);
            Play.Type("click LayerPanel/Middle/GameUi_NewEnemyThing_Panel/Close\n");
            Assert.Equal(GameState.Play, GameManager.GameState);

            // Met now, the goblin brings no card when the level is played again.
            string again = Play.Type("click LayerPanel/StaticUi/GameUi_GameDataPanel/SettingBtn\nclick LayerPanel/Middle/GameUi_LevelSettingPanel/Panel/Restart_Btn\nwait 5\n"
                + "click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 2\nshow\n");
            Assert.Contains("Goblin(Clone)", again);
            Assert.DoesNotContain("NewEnemyThing(Clone)", again);
        }

        [Fact]
        public void The_camera_focuses_on_what_a_level_shows_and_comes_back_and_shakes_when_a_shake_is_called()
        {
            Fresh.Run(Focus, Opened("4-4"));
            Fresh.Run(Shake, Opened("5-2"));
        }

        /// <summary>
        /// Returns the text inside the brackets after MainCamera, such as "-15.11, 3".
        /// </summary>
        static string Camera(string shown) => Regex.Match(shown, "MainCamera \\(([^)]*)\\)").Groups[1].Value;

        /// <summary>4-4 shows its boss mushroom: the camera closes in on it, then goes back to the player's whole view.</summary>
        static void Focus()
        {
            Play.Start();
            Play.Type(Enter("4-4") + "wait 3\n");
            // The third argument is decimal precision, so the size must round to 5.00 at two
            // places.
            Assert.Equal(5f, UnityEngine.Camera.main.orthographicSize, 2);
            Assert.Equal("-15.11, 3", Camera(Play.Type("show\n")));
            string back = Play.Type("wait 7\nshow\n");
            Assert.Equal(13.5f, UnityEngine.Camera.main.orthographicSize, 2);
            Assert.Equal("0, 0", Camera(back));
            Assert.Equal(Player.PlayerController.Instance.transform, CinemachineSwitcher.Instance.followed);
        }

        /// <summary>5-2's cat, clicked four times, drops its bombs and shakes the camera while they fall.</summary>
        static void Shake()
        {
            Play.Start();
            string cat = "click LevelItem_New_Level_5-2(Clone)/Cat\nwait 1.5\n";
            // The cat click and its 1.5 s wait are typed four times.
            Play.Type(Enter("5-2") + string.Concat(Enumerable.Repeat(cat, 4)));
            // Two samples 0.3 s apart; the check passes if either is off centre, so a shake that
            // passes through 0, 0 at one sample does not fail it.
            string[] shaken = { Camera(Play.Type("show\n")), Camera(Play.Type("wait 0.3\nshow\n")) };
            Assert.Contains(shaken, position => position != "0, 0");
            Assert.Equal("0, 0", Camera(Play.Type("wait 8\nshow\n")));
        }

        [Fact]
        public void The_cursor_shows_the_press_and_a_tooltip_shows_what_the_pointer_rests_on()
        {
            // A new folder with no passed levels: the hover tooltip on the map's 1-2 node must
            // still show.
            Fresh.Run(CursorAndTooltip, Fresh.NewDataFolder());
        }

        static void CursorAndTooltip()
        {
            Play.Start();
            string tip = Play.Type(ToMap + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-2\nshow\n");
            Assert.Contains("DescriptionText (0, 3) text \"Level 1-2\"", tip);
            // The cursor's clip is matched on its own line, whatever lies between the name and
            // anim.
            Assert.Matches("GameCursor [^\n]* anim Normal_Click", Play.Type("press <Mouse>/leftButton\nwait 0.1\nshow\n"));
            Assert.Matches("GameCursor [^\n]* anim Normal_Idle", Play.Type("release <Mouse>/leftButton\nwait 0.5\nshow\n"));
        }

        [Fact]
        public void A_level_plays_its_music_and_its_towers_sounds_and_the_music_fades_at_the_settlement()
        {
            Fresh.Run(Sound, Opened("1-1"));
        }

        static void Sound()
        {
            Play.Start();
            string playing = Play.Type(Enter("1-1") + "wait 1\nshow\n");
            Assert.Contains("AudioManager (0, 0) audio New_Level_1-1 playing", playing);
            Assert.NotNull(Level_Audio_Level_1_1.Instance);

            // Starts the waves, walks onto the ring with W, takes Cell_2, places it at the mouse
            // point 2, 0 with Space, and waits 8 s for it to fire.
            string shots = Play.Type("click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 0.5\npress <Keyboard>/w\nwait 0.5\nrelease <Keyboard>/w\n"
                + "click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_2\npress <Keyboard>/d\nwait 1.5\nrelease <Keyboard>/d\nmouse 2 0\nwait 0.1\n"
                + "press <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 8\nshow\n");
            Assert.Contains("audio Tower_Hotpot_Atk playing", shots);

            // Left Shift and G: the game is over; the music fades out over its 2 s.
            AudioSource music = AudioManager.Instance.GetComponent<AudioSource>();
            Play.Type("press <Keyboard>/leftShift\npress <Keyboard>/g\nwait 0.1\nrelease <Keyboard>/g\nrelease <Keyboard>/leftShift\nwait 1\n");
            // One second into the 2 s fade the volume must be between 0.01 and 0.9; 3 s after the
            // keys it must be near silent or stopped.
            Assert.InRange(music.volume, 0.01f, 0.9f);
            Play.Type("wait 2\n");
            Assert.True(music.volume < 0.01f || !music.isPlaying);
        }
    }
}
