using System;
using System.Globalization;
using System.Linq;
using data;
using Enemy;
using other;
using plug;
using Player;
using Xunit;

namespace Tests
{
    /// <summary>Map 5: its levels, shadows and light, the witches and Placia, from the player's typed input.</summary>
    public class Map5Tests
    {
        /// <summary>A slot whose player has passed every level up to map 5 and those given; with the developer's settings (hotkeys) when editor.</summary>
        static string Opened(bool editor, params string[] map5) =>
            Fresh.Slot(new[] { "0-1" }.Concat(Enumerable.Range(1, 4).SelectMany(m => Enumerable.Range(1, 5).Select(i => m + "-" + i))).Concat(map5), editor);

        static string Enter(string level) => "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        const string DeveloperCoins = "press <Keyboard>/leftShift\npress <Keyboard>/5\nwait 0.1\nrelease <Keyboard>/5\nrelease <Keyboard>/leftShift\n";

        static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

        static string Hold(string key, float seconds) => seconds < 0.02f ? "" : $"press <Keyboard>/{key}\nwait {F(seconds)}\nrelease <Keyboard>/{key}\n";

        /// <summary>The player walks (4 a second) along x, then along y, to (x, y).</summary>
        static void Walk(float x, float y)
        {
            var from = PlayerController.Instance.transform.position;
            Play.Type(Hold(x > from.x ? "d" : "a", Math.Abs(x - from.x) / 4) + Hold(y > from.y ? "w" : "s", Math.Abs(y - from.y) / 4));
        }

        /// <summary>Into the altar from its right, a basic tower bought (cell 0 the barracks, 2 the hotpot, 4 the mushroom) and thrown onto the place at (x, y).</summary>
        static void Build(int cell, float x, float y)
        {
            Walk(-5, 2);
            Walk(-8, 2);
            Play.Type($"click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_{cell}\n");
            Walk(Math.Max(x - 4, -5), 2);
            Play.Type($"mouse {F(x)} {F(y)}\nwait 0.1\npress <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 1\n");
        }

        static BaseEnemy Enemy(string name) => EnemyManager.Instance.enemyList.FirstOrDefault(e => e.data.Name == name);

        /// <summary>A hit of 10 (physical or magic), as a tower's would land; returns the hp it took.</summary>
        static int Hit(BaseEnemy enemy, bool magic) => enemy.enemyDamageable.TakeDamage(null,
            new CauseDamager(new DamagerParameter { MinAtk = 10, MaxAtk = 10, IsMagic = magic }), 10);

        /// <summary>Runs a second at a time, calling each wave as its flag shows, until done holds (false after seconds).</summary>
        static bool Until(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds && !done(); i++)
            {
                Play.Type("wait 1\nclick WaveFlag_Panel/WaveFlag(Clone)\nclick WaveFlag_Panel/BossWaveFlag(Clone)\n");
            }
            return done();
        }

        [Fact]
        public void Level_5_1_is_played_from_the_map_to_its_win_which_opens_5_2()
        {
            Fresh.Run(Win51, Opened(false));
        }

        static void Win51()
        {
            Play.Start();
            Play.Type(Enter("5-1") + "click WaveFlag_Panel/FirstWaveFlag(Clone)\n");
            Build(2, 2, 0);
            // The hero on the place by the bend; the water tank breaks at its third click and pays 50.
            Play.Type("press <Keyboard>/q\nrelease <Keyboard>/q\nmouse 8 1\nwait 0.1\npress <Mouse>/leftButton\nrelease <Mouse>/leftButton\n");
            int coins = game.manager.CoinManager.Instance.CurrentCoin;
            string tank = "click LevelItem_New_Level_5-1(Clone)/WaterTank\nwait 1.5\n";
            Play.Type(tank + tank + tank);
            Assert.Equal(coins + 50, game.manager.CoinManager.Instance.CurrentCoin);

            Assert.True(Until(() => Enemy("Map5WitchBayna") != null, 60));
            Assert.True(Until(() => game.manager.GameManager.GameState == game.manager.GameState.Over, 90));
            string won = Play.Type("wait 4\nshow\n");
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", won);
            string map = Play.Type("wait 1\nclick LayerPanel/Middle/GameUi_SettlementPanel/Btn/Home_Btn\nwait 4\nshow\n");
            Assert.Matches("New_Level_5-1 [^\n]*\n *Passed[^\n]*\n *New_Level_5-2 [^\n]*\n *New_Level_5-3 [^\n]*\n *Lock", map.Replace("\r", ""));
        }

        [Fact]
        public void The_lamp_breaks_shadows_a_girl_with_hers_leaves_it_and_Bayna_is_hit_only_out_of_her_shadow()
        {
            Fresh.Run(Light, Opened(false));
        }

        static void Light()
        {
            Play.Start();
            Play.Type(Enter("5-1") + "click WaveFlag_Panel/FirstWaveFlag(Clone)\n");
            // The player stands with his lamp by the path's last stretch, along y -1 from x 6 to the core.
            Walk(3, 0);
            var knight = (Map5ZombieKnight)Enemy("Map5ZombieKnight");
            Assert.True(Until(() => knight.transform.position.y < 0, 20));
            Assert.True(knight.EnemyShadow.hadShadow);
            Assert.True(Until(() => knight.transform.position.x < 2.5f, 10));
            Play.Type("wait 1\n");
            Assert.False(knight.EnemyShadow.hadShadow);
            Assert.False(knight.EnemyShadow.transform.Find("Body").gameObject.activeSelf);

            // Killed with her shadow, the zombie girl leaves her shadow girl where she fell.
            Assert.True(Until(() => Enemy("Map5ZombieGirl") != null, 30));
            var girl = Enemy("Map5ZombieGirl");
            Assert.True(((Map5ZombieGirl)girl).EnemyShadow.hadShadow);
            girl.enemyDamageable.ImiDie();
            Play.Type("wait 1\n");
            Assert.NotNull(Enemy("Map5ShadowGirl"));

            // Bayna walks hidden between her stops, where no hit reaches her; the lamp stuns her, and hits land.
            Assert.True(Until(() => Enemy("Map5WitchBayna") != null, 40));
            var bayna = Enemy("Map5WitchBayna");
            Map_5_Bayna_State state() => ((Map_5_Bayna_EnemyAnimController)bayna.animator).BaynaCurState;
            Assert.True(Until(() => state() == Map_5_Bayna_State.Walk && bayna.transform.position.y < 0 && bayna.transform.position.x < 5.5f, 60));
            Assert.Equal(0, Hit(bayna, false));
            Assert.True(Until(() => state() == Map_5_Bayna_State.Dizzy, 3));
            Assert.InRange(bayna.transform.position.x, 1, 5);
            Assert.True(Hit(bayna, false) > 0);
        }

        [Fact]
        public void A_portals_zombie_girl_takes_up_the_nearest_path_and_killed_in_her_shadow_leaves_her_shadow_girl_on_it()
        {
            Fresh.Run(PortalGirl, Opened(false));
        }

        /// <summary>
        /// One of Placia's portals (as her second form opens them in 5-3) opened above 5-1's road, far from the player's lamp; its
        /// second enemy is the zombie girl, whose shadow the portal's light breaks and a shadow witch gives back once she is out.
        /// </summary>
        static void PortalGirl()
        {
            Play.Start();
            Play.Type(Enter("5-1") + "click WaveFlag_Panel/FirstWaveFlag(Clone)\n");
            // The portal brings its second enemy, the girl, through at.
            void Summon(UnityEngine.Vector3 at)
            {
                var portal = Level_5_3_Boss_Portal.Load();
                portal.transform.position = at;
                portal.PortalSuccess(1);
            }
            Summon(new UnityEngine.Vector3(9, 6));
            Play.Type("wait 2\n");
            var girl = (Map5ZombieGirl)Enemy("Map5ZombieGirl");
            Assert.Equal("Path_0", girl.PathID);

            // Shadowless, on the road further on, she takes a step and is killed before the physics step moves her (as a hit in a
            // later FixedUpdate lands): she vanishes at once. A portal opened on the road behind brings her out there, where she stays.
            Play.Type("wait 0.5\n");
            var onRoad = girl.transform.position;
            Play.Type("wait 2\n");
            girl.enemyMoveable.MoveToTarget(girl.transform.position + UnityEngine.Vector3.left);
            girl.enemyDamageable.ImiDie();
            Summon(onRoad);
            Play.Type("wait 0.3\n");
            Assert.Same(girl, Enemy("Map5ZombieGirl"));
            Assert.True(UnityEngine.Vector3.Distance(girl.transform.position, onRoad) < 0.1f, $"{girl.transform.position}, not {onRoad}");
            Play.Type("wait 2\n");
            girl.ShadowResume();

            girl.enemyDamageable.ImiDie();
            string died = Play.Type("wait 2\n");
            Assert.DoesNotContain("Exception", died);
            Assert.False(girl.gameObject.activeSelf);
            Assert.Equal("Path_0", Enemy("Map5ShadowGirl").PathID);
        }

        [Fact]
        public void Blackhair_shields_against_one_kind_of_hit_at_a_time_and_the_lamp_breaks_his_shield()
        {
            Fresh.Run(Shield, Opened(false, "5-1"));
        }

        static void Shield()
        {
            Play.Start();
            Play.Type(Enter("5-2") + "click WaveFlag_Panel/FirstWaveFlag(Clone)\n");
            Assert.True(Until(() => Enemy("Map5_Blackhair") != null, 60));
            var blackhair = (Map5_Blackhair)Enemy("Map5_Blackhair");
            Assert.True(Until(() => blackhair.StatusContainer.HadState(StateType.BlackHairBlockPhy), 10));
            Assert.Equal(0, Hit(blackhair, false));
            Assert.True(Hit(blackhair, true) > 0);

            // The player comes up under him with the lamp: he is stunned and his shield is gone; his next one stops magic.
            Walk(blackhair.transform.position.x - 3, 0);
            Walk(PlayerController.Instance.transform.position.x, 2.6f);
            Assert.True(Until(() => blackhair.BlackhariState == Map_5_Blackhari_State.Dizzy, 3));
            Assert.True(Hit(blackhair, false) > 0);
            Assert.True(Until(() => blackhair.StatusContainer.HadState(StateType.BlackHairBlockMage), 6));
            Assert.Equal(0, Hit(blackhair, true));
            Assert.True(Hit(blackhair, false) > 0);
        }

        [Fact]
        public void Placias_first_form_falls_to_the_show_her_second_form_follows_and_her_death_leads_to_the_ending_and_the_map()
        {
            Fresh.Run(Ending, Opened(true, "5-1", "5-2"));
        }

        static void Ending()
        {
            Play.Start();
            Play.Type(Enter("5-3"));
            // The boss speaks three lines, clicked through, and grabs the glowing hero onto the board.
            string talk = Play.Type("wait 5\nshow\n");
            Assert.Contains("DialogueText (0, 0) text \"Who dares to walk into my board?\"", talk);
            Play.Type(string.Concat(Enumerable.Repeat("press <Mouse>/leftButton\nrelease <Mouse>/leftButton\nwait 1\n", 6)) + "wait 4\n");
            Assert.Contains("  Hero (4, 2) sprite Level_5_3_Hero", Play.Type("show\n"));

            Play.Type(DeveloperCoins + "click WaveFlag_Panel/FirstWaveFlag(Clone)\n");
            foreach (var (cell, x, y) in new[] { (2, 2f, 0f), (2, 8f, 1f), (2, -4f, 0f), (0, -3f, 3f), (4, -1f, 3f) })
            {
                Build(cell, x, y);
            }
            // Her first form comes with the second wave; when she falls, the show takes the board and brings her second form.
            Assert.True(Until(() => Enemy("Map_5_Placia") != null, 30));
            var form1 = Enemy("Map_5_Placia");
            Assert.True(Until(() => !form1.enemyDamageable.isAlive, 120));
            Assert.Null(Enemy("Map_5_Placia_Form_2"));
            Assert.True(Until(() => Level_5_3_Boss.Instance.curState == Level_5_3_BossState.Boss_Stage_4_Idle, 30));
            Assert.Equal(BreakingTileState.After_Idle, BreakingTile.Instance.CurState);
            // She stands unhurt for 1.5 s once the fight starts, a second after the show.
            var form2 = Enemy("Map_5_Placia_Form_2");
            Play.Type("wait 1.2\n");
            Assert.False(form2.enemyDamageable.EnableDamageable);
            Play.Type("wait 1.5\n");
            Assert.True(form2.enemyDamageable.EnableDamageable);

            // Her death plays its effect, the level is passed and the ending rolls, then the map comes back.
            Assert.True(Until(() => !form2.enemyDamageable.isAlive, 90));
            Assert.Contains("Level_5_3_DeathEffect(Clone)", Play.Type("wait 1.5\nshow\n"));
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_5-3").IsPassed);
            Assert.Contains("EndingUi_Anim_Panel (0, 0) anim Stage_4", Play.Type("wait 8\nshow\n"));
            Assert.Contains("LevelMapUi_WorldMap_Panel", Play.Type("wait 70\nshow\n"));
        }
    }
}
