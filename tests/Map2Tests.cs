using System.Collections.Generic;
using System.Linq;
using Enemy;
using other;
using plug;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Map 2's levels, props, trains and boss and the rules they rest on, from the player's typed input.</summary>
    public class Map2Tests
    {
        /// <summary>A slot whose player has passed every level before 2-5, with the developer's hotkeys on.</summary>
        static string Slot() => Fresh.Slot(new[] { "0-1", "1-1", "1-2", "1-3", "1-4", "1-5", "2-1", "2-2", "2-3", "2-4" }, true);

        /// <summary>Into the level from the title; the player has fallen in.</summary>
        static string Enter(string level) => "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        static string Key(string key, double seconds) => $"press <Keyboard>/{key}\nwait {seconds}\nrelease <Keyboard>/{key}\n";

        /// <summary>The first wave called and the developer's 10000 coins (Left Shift and 5).</summary>
        static readonly string FlagAndCoins = "click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 0.5\npress <Keyboard>/leftShift\n" + Key("5", 0.1) + "release <Keyboard>/leftShift\n";

        /// <summary>Into the altar from beside it, the basic tower of the ring's cell (0 the barracks, 2 the hotpot) bought.</summary>
        static string Buy(int cell, double up = 0.5) => Key("w", up) + $"click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_{cell}\n";

        static string Throw(int x, int y) => $"mouse {x} {y}\nwait 0.1\n" + Key("space", 0.1) + "wait 1.5\n";

        static string Click(string prop) => "click " + GameShowController.Instance.name + "/" + prop + "\n";

        static int Coins(string shown) => int.Parse(System.Text.RegularExpressions.Regex.Matches(shown, "CoinText \\(0, 0\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        static List<BaseEnemy> Enemies(string name) => EnemyManager.Instance.enemyList.Where(e => e.data.Name == name).ToList();

        [Fact]
        public void Level_2_2s_props_pay_once_for_a_click_and_its_time_machine_powered_by_two_towers_turns_the_orcs_into_babies()
        {
            Fresh.Run(TimeMachine, Slot());
        }

        static void TimeMachine()
        {
            Play.Start();
            Play.Type(Enter("2-2"));
            // The pink ball in the pipe pays its 10 on the first click only; the stone gate changes on each click.
            string clicked = Play.Type(Click("PipeKirby") + "wait 0.5\n" + Click("PipeKirby") + Click("SGate") + "wait 1\n" + Click("SGate") + "wait 1.5\nshow\n");
            Assert.Equal(10, Coins(clicked));
            Assert.Contains("PipeKirby (-11, -4) sprite PipeKirby anim Idle", clicked);
            Assert.Contains("SGate (-12, 4) sprite SGate anim Idle_2", clicked);

            // A hotpot on each of the machine's two places fills its power: it lights up and is ready.
            string ready = Play.Type(FlagAndCoins + Buy(2) + Key("d", 1) + Throw(-2, 1) + Key("a", 1) + Buy(2, 0.2)
                + Key("d", 1) + Key("s", 1) + Throw(-2, -3) + "show\n");
            Assert.Contains("TimeMachine (-5, -5) sprite TimeMachine anim Trigger", ready);

            // The third wave's orcs come; a click turns each into a baby orc where it walks.
            Play.Type("wait 36\n");
            var orcs = Enemies("Orc").Select(orc => orc.transform.position).ToList();
            Assert.Equal(3, orcs.Count);
            Play.Type(Click("TimeMachine") + "wait 0.2\n");
            Assert.Empty(Enemies("Orc"));
            var babies = Enemies("BabyOrc");
            Assert.Equal(3, babies.Count);
            Assert.All(babies, baby => Assert.Contains(orcs, orc => Vector3.Distance(orc, baby.transform.position) < 0.5f));
        }

        /// <summary>Level 2-1 with a barracks by the road at (2, 0), and the map 2 boss put at the start of its path as the 2-5 challenge's show summons it.</summary>
        static Map_2_Boss Boss()
        {
            Play.Start();
            Play.Type(Enter("2-1") + "press <Keyboard>/leftShift\n" + Key("5", 0.1) + "release <Keyboard>/leftShift\n" + Buy(0) + Key("d", 1.5) + Throw(2, 0) + "wait 3\n");
            var boss = (Map_2_Boss)EnemyManager.Instance.LoadEnemy(game.ResourcesDataManager.GetEnemyData("Map_2_Boss"));
            boss.InitEnemy("Path_0", PathManager.Instance.GetPath("Path_0")[0], 1);
            return boss;
        }

        /// <summary>Hp taken off the boss, defence aside, down to the share left.</summary>
        static void Cut(Map_2_Boss boss, float left)
        {
            var cut = new CauseDamager(new DamagerParameter()) { isIgnoreDef = true };
            boss.enemyDamageable.TakeDamage(null, cut, boss.enemyDamageable.CurHp - (int)(boss.enemyDamageable.MaxHp * left));
        }

        [Fact]
        public void The_map_2_boss_shoots_after_10_s_lasers_only_on_a_charge_from_70_and_40_percent_of_its_hp_strikes_whoever_holds_it_and_rolls_unheld()
        {
            Fresh.Run(Skills, Slot());
        }

        static void Skills()
        {
            Map_2_Boss boss = Boss();
            var seen = new List<(float time, Map_2_Boss_State state, bool held)>();
            float start = Time.time;
            void Watch(float seconds)
            {
                for (float until = Time.time + seconds; Time.time < until;)
                {
                    Play.Type("wait 0.1\n");
                    seen.Add((Time.time - start, boss.CurState, boss.enemyDamageable.isBlocking));
                }
            }
            bool Skill((float time, Map_2_Boss_State state, bool held) s) => s.state >= Map_2_Boss_State.Skill_1;

            // Nothing for its first 10 s; then it shoots the soldiers in its range, but with no charge it never lasers.
            Watch(14);
            Assert.DoesNotContain(seen, s => Skill(s) && s.time < 10);
            Assert.Contains(seen, s => s.state == Map_2_Boss_State.Skill_3);
            Assert.DoesNotContain(seen, s => s.state == Map_2_Boss_State.Skill_4);

            // At 70 percent of its hp it gains one charge: one laser, then none until 40 percent.
            Cut(boss, 0.69f);
            int before = seen.Count;
            Watch(22);
            var later = seen.Skip(before).ToList();
            Assert.Single(later.Where((s, i) => s.state == Map_2_Boss_State.Skill_4 && (i == 0 || later[i - 1].state != Map_2_Boss_State.Skill_4)));

            // Held by a soldier it strikes hard, and while that cools it rolls, held by no one.
            int strike = seen.FindIndex(s => s.state == Map_2_Boss_State.Skill_1);
            Assert.True(strike > 0 && seen[strike].held);
            var rolling = seen.Skip(strike).Where(s => s.state == Map_2_Boss_State.Skill_2Loop).ToList();
            Assert.NotEmpty(rolling);
            Assert.All(rolling, s => Assert.False(s.held));
        }

        static float Width(string bar) => Object.FindObjectOfType<Map_2_Boss_HpBar>().transform.Find(bar).GetComponent<SpriteRenderer>().size.x;

        [Fact]
        public void The_map_2_boss_bar_draws_its_hp_at_once_the_blank_bar_follows_in_0_3_s_and_the_avatar_changes_by_quarters_until_it_dies()
        {
            Fresh.Run(HpBar, Slot());
        }

        static void HpBar()
        {
            Map_2_Boss boss = Boss();
            // It slides in over the map once the boss has appeared, full.
            string full = Play.Type("wait 2.5\nshow\n");
            Assert.Contains("HpBar (0, 11.5)\n    Blank", full.Replace("\r", ""));
            Assert.Contains("Avatar (0, 11.5) sprite Map_2_Boss_Avatar_0", full);
            Assert.Equal(10.95f, Width("Blank"), 2);

            foreach (var (left, avatar) in new[] { (0.6f, 1), (0.3f, 2), (0.1f, 3) })
            {
                Cut(boss, left);
                Assert.Equal(left * 10.95f, Width("Fill"), 1);
                Assert.True(Width("Blank") > left * 10.95f + 1);
                string shown = Play.Type("wait 0.35\nshow\n");
                Assert.Equal(left * 10.95f, Width("Blank"), 1);
                Assert.Contains("sprite Map_2_Boss_Avatar_" + avatar, shown);
            }

            // Dead, the bar empties and the death effect plays over it.
            boss.enemyDamageable.ImiDie();
            string dead = Play.Type("wait 1.5\nshow\n");
            Assert.Equal(0, Width("Fill"), 2);
            Assert.Equal(0, Width("Blank"), 2);
            Assert.Contains("sprite Map_2_Boss_Avatar_4", dead);
            Assert.Contains("DeathEffect(Clone)", dead);
        }

        [Fact]
        public void The_switch_stops_only_a_lit_train_light_and_the_train_then_runs_its_rails_and_clears_the_enemies_on_them()
        {
            Fresh.Run(Trains, Slot());
        }

        static void Trains()
        {
            Play.Start();
            // To the switch by the player's stand point; pulled while the light is out, it changes nothing.
            Play.Type(Enter("2-4") + "click WaveFlag_Panel/FirstWaveFlag(Clone)\n" + Key("d", 0.4) + Key("e", 0.1) + "wait 2\n");
            var station = Object.FindObjectOfType<TrainStation>();
            Assert.Equal(TrafficLightState.Inactive, station.curState);

            // 10 s after the third wave the light shows the train from the left, which waits for the switch.
            Play.Type("wait 54\n");
            Assert.Equal(TrafficLightState.Up, station.curState);
            string waiting = Play.Type("wait 4\nshow\n");
            Assert.DoesNotContain("HikarianNozomi (", waiting);

            // Pulled, the light stops the road; the train comes 3 s later and runs over a goblin standing on its rails.
            var goblin = EnemyManager.Instance.LoadEnemy(game.ResourcesDataManager.GetEnemyData("Goblin"));
            goblin.InitEnemy(new Vector3(-10, 1.5f));
            Play.Type(Key("e", 0.1) + "wait 0.5\n");
            Assert.Equal(TrafficLightState.UpStop, station.curState);
            string running = Play.Type("wait 3.5\nshow\n");
            Assert.Matches("HikarianNozomi \\(-2\\d", running);
            Assert.Contains(goblin, EnemyManager.Instance.enemyList);
            Play.Type("wait 2\n");
            Assert.DoesNotContain(goblin, EnemyManager.Instance.enemyList);
            string gone = Play.Type("wait 5\nshow\n");
            Assert.DoesNotContain("HikarianNozomi (", gone);
            Assert.Equal(TrafficLightState.Inactive, station.curState);
        }
    }
}
