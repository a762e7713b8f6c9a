using System.Linq;
using System.Text.RegularExpressions;
using data;
using Enemy;
using other;
using plug;
using Xunit;

namespace Tests
{
    /// <summary>Map 3: its map skills, the 3-5 egg boss and its challenge, from the player's typed input, and the rules they rest on.</summary>
    public class Map3Tests
    {
        /// <summary>A slot whose player has passed every level before the given one of map 3, with the developer's hotkeys on.</summary>
        static string Opened(string level) =>
            Fresh.Slot(new[] { "0-1", "1-1", "1-2", "1-3", "1-4", "1-5", "2-1", "2-2", "2-3", "2-4", "2-5", "3-1", "3-2", "3-3", "3-4" }.TakeWhile(l => l != level), true);

        static string Key(string key, double seconds) => $"press <Keyboard>/{key}\nwait {seconds}\nrelease <Keyboard>/{key}\n";

        /// <summary>Into the level from the title (Left Shift and 4 on the map first for its challenge); the player has fallen in.</summary>
        static string Enter(string level, bool challenge = false) => "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + (challenge ? "press <Keyboard>/leftShift\n" + Key("4", 0.1) + "release <Keyboard>/leftShift\n" : "")
            + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        /// <summary>The first wave called, a hotpot bought at the altar and thrown onto the build spot at (2, 0).</summary>
        static readonly string Build = "click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 0.5\n" + Key("w", 0.5)
            + "click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_2\n" + Key("d", 1.5) + "mouse 2 0\nwait 0.1\n" + Key("space", 0.1) + "wait 1\n";

        const string Bar = "LayerPanel/StaticUi/GameUi_Map3_SkillPanel/Panel/";

        /// <summary>A map skill chosen on the bar and aimed at (x, y) with a left click (a right click gives it up).</summary>
        static string Skill(string skill, string at, string button = "leftButton") => "click " + Bar + "Skill_" + skill + "\nwait 0.2\nmouse " + at + "\nwait 0.1\n"
            + $"press <Mouse>/{button}\nwait 0.1\nrelease <Mouse>/{button}\nwait 0.2\n";

        /// <summary>The skill points, as the bar's lit pips show them.</summary>
        static int Points(string shown) => Regex.Matches(shown.Substring(shown.LastIndexOf("LevelPoint")), "^ *Light ", RegexOptions.Multiline).Count;

        static int Coins(string shown) => int.Parse(Regex.Matches(shown, "CoinText \\(0, 0\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        static bool Targeting => SkillChecker.Instance.gameObject.activeSelf;

        [Fact]
        public void In_3_5_the_egg_hatches_the_boss_whom_the_tower_shoots_down_when_its_countdown_ends_and_the_level_is_won()
        {
            Fresh.Run(EggBoss, Opened("3-5"));
        }

        static void EggBoss()
        {
            Play.Start();
            // The sniper's three lines, clicked through, then the first wave; cleared, the egg boils and hatches the boss.
            string talk = Play.Type(Enter("3-5") + "wait 2\nshow\n");
            Assert.Contains("DialogueText (0, 0) text \"That egg is moving again. Don't get too close.\"", talk);
            string click = "press <Mouse>/leftButton\nwait 0.1\nrelease <Mouse>/leftButton\nwait 0.5\n";
            Play.Type(string.Concat(Enumerable.Repeat(click, 5)) + Build + "wait 25\n");
            Assert.Contains("BossEgg (4, 2) anim Idle_2", Play.Type("show\n"));
            Assert.NotNull(Map_3_Boss.Instance);

            // Its first form turns into the second; the tower's countdown runs from 1:05.
            string fighting = Play.Type("wait 10\nshow\n");
            Assert.NotEqual(Map3_Boss_Form.Form_1, Map_3_Boss.Instance.form);
            Assert.Matches("Countdown \\(-11, 3\\)\n *Text \\(-11, 3\\) text \"0:5\\d\"", fighting.Replace("\r", ""));

            // At 0:00 the tower opens and shoots it down in whatever form it is; the level is won.
            string won = Play.Type("wait 70\nshow\n");
            Assert.False(Map_3_Boss.Instance.enemyDamageable.isAlive);
            Assert.Contains("Map_3_Tower (-11, 3) anim Idle", won);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", won);
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_3-5").IsPassed);
        }

        [Fact]
        public void Map_skills_are_refused_without_their_points_which_each_wave_gives_two_of_up_to_five_and_each_use_pays()
        {
            Fresh.Run(SkillPoints, Opened("3-1"));
        }

        static void SkillPoints()
        {
            Play.Start();
            // No points before the first wave: the ice missile (1) is refused.
            string none = Play.Type(Enter("3-1") + "click " + Bar + "Skill_IceMissile\nwait 0.2\nshow\n");
            Assert.Equal(0, Points(none));
            Assert.False(Targeting);

            // The first wave gives 2: too few for the bomb (3).
            Assert.Equal(2, Points(Play.Type(Build + "show\n")));
            Play.Type("click " + Bar + "Skill_Bomb\nwait 0.2\n");
            Assert.False(Targeting);

            // Off the road a coin box is not dropped and the aim stays; a right click gives it up, unpaid.
            Play.Type(Skill("CoinBox", "0 2"));
            Assert.True(Targeting);
            Assert.Equal(2, Points(Play.Type("press <Mouse>/rightButton\nwait 0.1\nrelease <Mouse>/rightButton\nwait 0.5\nshow\n")));
            Assert.False(Targeting);

            // Two more waves make 5, not 6. On the road the helicopter drops the box, which gives 100 coins; it cost 2.
            string full = Play.Type("wait 25\nshow\n");
            Assert.Equal(5, Points(full));
            string paid = Play.Type(Skill("CoinBox", "0 -0.5") + "show\n");
            Assert.Equal(3, Points(paid));
            Assert.Contains("Helicopter (0, ", paid);
            Assert.True(Coins(Play.Type("wait 8\nshow\n")) >= Coins(paid) + 100);

            // The bomb takes the other 3; then nothing is left and the bar locks every skill until the next wave.
            string spent = Play.Type(Skill("Bomb", "0 -0.5") + "show\n");
            Assert.Equal(0, Points(spent));
            Assert.Equal(5, Regex.Matches(spent.Substring(spent.LastIndexOf("GameUi_Map3_SkillPanel")), "^ *Lock ", RegexOptions.Multiline).Count);
        }

        [Fact]
        public void The_boss_cannot_be_hurt_in_its_first_form_keeps_one_hp_in_the_next_two_changing_form_at_full_hp_and_dies_only_in_the_fourth()
        {
            Fresh.Run(BossForms, Opened("3-5"));
        }

        static void BossForms()
        {
            Play.Start();
            // In the challenge the boss comes in its show once the first wave is called.
            Play.Type(Enter("3-5", true) + "click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 4.5\n");
            Map_3_Boss boss = Map_3_Boss.Instance;
            Assert.Equal(Map3_Boss_Form.Form_1, boss.form);
            var blow = new CauseDamager(new DamagerParameter { MinAtk = 1000, MaxAtk = 1000 });
            Damager damager = Map3Thing.Instance.SingleDamagerGo.Damager;
            damager.CauseDamage(blow, boss.enemyDamageable);
            Assert.Equal(150, boss.enemyDamageable.CurHp);

            foreach (var next in new[] { Map3_Boss_Form.Form_3, Map3_Boss_Form.Form_4 })
            {
                Play.Type("wait 5\n");
                damager.CauseDamage(blow, boss.enemyDamageable);
                Assert.Equal(1, boss.enemyDamageable.CurHp);
                Play.Type("wait 3\n");
                Assert.Equal(next, boss.form);
                Assert.Equal(150, boss.enemyDamageable.CurHp);
            }

            damager.CauseDamage(blow, boss.enemyDamageable);
            Assert.False(boss.enemyDamageable.isAlive);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", Play.Type("wait 8\nshow\n"));
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_3-5").isChallengeClear);
        }

        [Fact]
        public void The_water_flower_breaks_the_bones_of_the_enemies_near_it_and_recovers_once_after_its_cool_down()
        {
            Fresh.Run(Flower, Opened("3-2"));
        }

        static void Flower()
        {
            Play.Start();
            Play.Type(Enter("3-2") + Build + Key("d", 1) + "wait 5\n");
            var boned = EnemyManager.Instance.enemyList.Cast<IBoneEnemy>().ToList();
            Assert.All(boned, e => Assert.True(e.boneEnemyDamageable.boneHandle.isAlive));

            // The player pulls it: the jellyfish within its reach lose their bones, the others keep them.
            string pulled = Play.Type(Key("e", 0.1) + "wait 1\nshow\n");
            Assert.Contains("WaterFlower (3, 2) anim CoolDown", pulled);
            Assert.Contains(boned, e => !e.boneEnemyDamageable.boneHandle.isAlive && (e.enemy.transform.position - new UnityEngine.Vector3(3, 2)).magnitude < 7);
            Assert.Contains(boned, e => e.boneEnemyDamageable.boneHandle.isAlive);

            // Three seconds of cool down, then Recover once and Idle, usable again.
            var states = Enumerable.Range(0, 16).Select(_ => Regex.Match(Play.Type("wait 0.25\nshow\n"), "WaterFlower \\(3, 2\\) anim (\\w+)").Groups[1].Value).ToList();
            Assert.Equal(new[] { "CoolDown", "Recover", "Idle" }, states.Where((state, i) => i == 0 || state != states[i - 1]));
        }
    }
}
