using System.Linq;
using System.Text.RegularExpressions;
using buff;
using data;
using Enemy;
using game;
using game.manager;
using other;
using Player;
using soldier;
using Xunit;

namespace Tests
{
    /// <summary>The levels of map 4 and the rules they rest on, from the player's typed input.</summary>
    public class Map4Tests
    {
        /// <summary>A slot whose player has passed maps 0 to 3 and map 4 up to the one before level; with editor, the developer's hotkeys.</summary>
        static string Opened(string level, bool editor = false) =>
            Fresh.Slot(new[] { "0-1" }.Concat(Enumerable.Range(1, 3).SelectMany(m => Enumerable.Range(1, 5).Select(n => m + "-" + n)))
                .Concat(new[] { "4-1", "4-2", "4-3", "4-4" }.TakeWhile(l => l != level)), editor);

        /// <summary>Into the level from the title (its challenge, with the developer's Left Shift + 4); the player has fallen in.</summary>
        static string Enter(string level, bool challenge = false) => "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + (challenge ? Hotkey("4") : "") + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level
            + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 8\n";

        static string Key(string key, double hold = 0.1) => $"press <Keyboard>/{key}\nwait {hold}\nrelease <Keyboard>/{key}\n";

        static string Hotkey(string key) => "press <Keyboard>/leftShift\n" + Key(key) + "release <Keyboard>/leftShift\n";

        const string Click = "press <Mouse>/leftButton\nwait 0.1\nrelease <Mouse>/leftButton\n";

        const string FirstFlag = "click WaveFlag_Panel/FirstWaveFlag(Clone)\n";

        /// <summary>From the landing point (-8, 0) into the altar, a hotpot bought, thrown onto the build spot at (x, y) from walk seconds to the right, and back.</summary>
        static string Hotpot(int x, int y, double walk) => Key("w", 0.5) + "click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_2\n"
            + Key("d", walk) + $"mouse {x} {y}\nwait 0.1\n" + Key("space") + "wait 1\n" + Key("a", walk) + Key("s", 0.5);

        /// <summary>From the landing point, the mushrooms of the two patches at (-5.5, 0) and (-3, 0) picked into the basket, and back at the cauldron.</summary>
        static string PickTwo => Key("d", 0.4) + Key("e") + "wait 2\n" + Key("d", 0.5) + Key("e") + "wait 2\n" + Key("a", 1.5);

        /// <summary>From the landing point to the cauldron.</summary>
        static string ToCauldron => Key("a", 0.4);

        /// <summary>Mushrooms put in the basket with the developer's keys and thrown into the cauldron by the player.</summary>
        static string Brew(params string[] mushrooms) => string.Concat(mushrooms.Select(Hotkey)) + Key("e") + "wait 2\n";

        const string Drink = Click + "wait 1.5\n";

        static Map4_Mushroom Colour(string shown, string patch) =>
            System.Enum.Parse<Map4_Mushroom>(Regex.Match(shown, "  " + patch + " \\([^)]*\\) anim (\\w+)_Idle").Groups[1].Value);

        static BaseEnemy Enemy(string name) => EnemyManager.Instance.enemyList.FirstOrDefault(e => e.data.Name == name);

        [Fact]
        public void Level_4_1_from_the_map_two_mushrooms_picked_brewed_and_drunk_and_the_level_won()
        {
            Fresh.Run(Level41, Opened("4-1"));
        }

        static void Level41()
        {
            Play.Start();
            string shown = Play.Type(Enter("4-1") + FirstFlag + Hotpot(2, 0, 1.5) + "show\n");
            Assert.Contains("Tower_Hotpot(Clone) (2, 0)", shown);
            Map4_Mushroom first = Colour(shown, "Mushroom_1"), second = Colour(shown, "Mushroom_2");

            // Each patch's mushroom goes into the basket beside the player, then both into the cauldron, then onto the potion bar.
            Play.Type(PickTwo);
            Assert.Equal((first, second), (Map_4_Basket.Instance.Map4Mushroom1, Map_4_Basket.Instance.Map4Mushroom2));
            string brewed = Play.Type(Key("e") + "wait 2\nshow\n");
            Assert.Equal((int)first + (int)second, Map_4_Cauldron.Instance.mushroomType);
            Assert.Equal(0, Map_4_Basket.Instance.mushroomType);
            Assert.Matches("Mushroom_1 \\(0, 0\\)\\n *" + first + " \\(0, 0\\) sprite " + first, brewed);

            // Drunk, the potion leaves the cauldron empty; the hotpot holds the waves to the victory, which passes 4-1.
            Play.Type(Click + "wait 2\n");
            Assert.Equal(0, Map_4_Cauldron.Instance.mushroomType);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", Play.Type("wait 140\nshow\n"));
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_4-1").IsPassed);
        }

        [Fact]
        public void Potions_for_the_player_one_red_raises_the_core_one_yellow_pays_one_blue_speeds_and_the_pairs_give_soldiers_poison_big_head_and_ice()
        {
            Fresh.Run(PlayerPotions, Opened("4-1", true));
        }

        static void PlayerPotions()
        {
            Play.Start();
            Play.Type(Enter("4-1") + ToCauldron + Brew("r") + Drink);
            Assert.Equal(12, CoreManager.Instance.curHp);
            int coins = CoinManager.Instance.CurrentCoin;
            Play.Type(Brew("y") + Drink + "wait 1\n");
            Assert.Equal(coins + 50, CoinManager.Instance.CurrentCoin);
            // The blue one played its flexing instead of the drink, and the player walks on, faster.
            Play.Type(Brew("b") + Drink);
            Assert.True(PlayerController.Instance.Buffable.HadUnstackableBuff<Buff_Map4_BlueMushroom_PlayerSpeed>());
            Assert.Equal(PlayerState.Idle, PlayerController.Instance.PlayerState);

            // Red and yellow: two chicken soldiers at the road near the player; red and blue: a poison mushroom at his feet.
            Play.Type(Brew("r", "y") + Drink + Brew("r", "b") + Drink);
            Assert.Equal(2, SoldierManager.Instance.soldierList.Count(s => s.data.Name == "Soldier_Chicken"));
            Assert.Equal(PlayerController.Instance.FeetPos, UnityEngine.Object.FindObjectOfType<Map4_RBMushroom>().transform.position);

            // Two reds: a big head for the big head damager's attack interval of 10 s; two blues: an ice run of 20 s.
            Play.Type(Brew("r", "r") + Drink);
            Assert.Equal(PlayerState.BigHead, PlayerController.Instance.PlayerState);
            Play.Type("wait 9.5\n" + Brew("b", "b") + Drink);
            Assert.Equal(PlayerState.IceRun, PlayerController.Instance.PlayerState);
            Play.Type("wait 20\n");
            Assert.Equal(PlayerState.Idle, PlayerController.Instance.PlayerState);
        }

        [Fact]
        public void Potions_for_the_field_two_yellows_turn_the_enemies_by_the_player_into_mushrooms_yellow_and_blue_raise_the_towers_attack_for_20_s()
        {
            Fresh.Run(FieldPotions, Opened("4-1", true));
        }

        static void FieldPotions()
        {
            Play.Start();
            // Brewed while the first goblins come, drunk by the road where they pass.
            Play.Type(Enter("4-1") + FirstFlag + "wait 3\n" + ToCauldron + Brew("y", "y") + Key("d", 3.7) + Key("w", 0.6) + "wait 4\n");
            var near = EnemyManager.Instance.enemyList.Where(e => UnityEngine.Vector2.Distance(e.CenterPos, PlayerController.Instance.CenterPos) < 2.5f).ToList();
            Assert.NotEmpty(near);
            Play.Type(Drink);
            Assert.All(near, e => Assert.NotEqual("Goblin", e.IsActive ? e.data.Name : null));
            Assert.NotNull(Enemy("IdleMushroom"));

            Play.Type(Key("s", 0.6) + Key("a", 3.3) + Hotpot(2, 0, 1.5) + ToCauldron + Brew("y", "b") + Drink);
            var tower = UnityEngine.Object.FindObjectOfType<tower.BaseTower>();
            Assert.True(tower.buffable.HadUnstackableBuff<Buff_Map_4_YB_Atk>());
            Play.Type("wait 20\n");
            Assert.False(tower.buffable.HadUnstackableBuff<Buff_Map_4_YB_Atk>());
        }

        /// <summary>The patch's state, the name of the animator state it plays.</summary>
        static string Patch(string name)
        {
            var animator = UnityEngine.GameObject.Find("LevelItem_New_Level_4-1(Clone)/" + name).GetComponent<UnityEngine.Animator>();
            return new[] { "Red", "Yellow", "Blue" }.SelectMany(c => new[] { "_Idle", "_Pick", "_Spawn", "_Back" }.Select(s => c + s))
                .First(state => animator.GetCurrentAnimatorStateInfo(0).shortNameHash == UnityEngine.Animator.StringToHash(state));
        }

        [Fact]
        public void A_mushroom_patch_grows_each_colour_once_a_round_sinks_unpicked_after_40_s_and_regrows_a_picked_one_after_120_s()
        {
            Fresh.Run(Growth, Opened("4-1"));
        }

        static void Growth()
        {
            Play.Start();
            Play.Type(Enter("4-1"));
            string picked = Patch("Mushroom_1");
            Play.Type(Key("d", 0.4) + Key("e"));
            float pick = UnityEngine.Time.time;
            Play.Type("wait 2\n");
            Assert.Equal(picked.Replace("Idle", "Pick"), Patch("Mushroom_1"));

            // The patch never picked sinks 40 s after it has grown and grows again a second later, a new colour each time
            // until the three have come.
            var colours = new System.Collections.Generic.List<string> { Patch("Mushroom_3").Split('_')[0] };
            float grown = 0;
            while (colours.Count < 3)
            {
                Play.Type("wait 0.5\n");
                string state = Patch("Mushroom_3");
                if (state.EndsWith("_Back"))
                {
                    if (grown > 0) Assert.InRange(UnityEngine.Time.time - grown, 40, 41.5f);
                    Play.Type("wait 2.5\n");
                    grown = UnityEngine.Time.time;
                    colours.Add(Patch("Mushroom_3").Split('_')[0]);
                }
            }
            Assert.Equal(new[] { "Blue", "Red", "Yellow" }, colours.OrderBy(c => c));
            // The picked one grows again 120 s after its pick.
            Play.Type("wait " + (pick + 120 - UnityEngine.Time.time).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n");
            Assert.EndsWith("_Pick", Patch("Mushroom_1"));
            Play.Type("wait 2\n");
            Assert.DoesNotMatch("_Pick", Patch("Mushroom_1"));
        }

        /// <summary>A hit of damage on enemy, which no defence softens.</summary>
        static void Hit(BaseEnemy enemy, int damage) => Map4Thing.Instance.singleDamagerGo.Damager.CauseDamage(
            new plug.CauseDamager(new plug.DamagerParameter { MinAtk = damage, MaxAtk = damage, IsMagic = true }), enemy.enemyDamageable, damage);

        static string Dialogue => string.Concat(Enumerable.Repeat(Click + "wait 1\n", 10));

        [Fact]
        public void In_4_5_the_first_boss_down_turns_the_other_crazy_healed_by_half_on_the_middle_road_and_its_death_wins_the_level()
        {
            Fresh.Run(Bosses, Opened("4-5", true));
        }

        static void Bosses()
        {
            Play.Start();
            // The core is kept from the first goblins (developer key 6); after them, the dialogue and the bosses' entry.
            Play.Type(Enter("4-5") + Hotkey("6") + FirstFlag + "wait 40\n" + Dialogue + "wait 4\n");
            var boss = Level_4_5_Boss.Instance;
            var blade = (Enemy_Map_4_MushBlade)Enemy("Map_4_MushBlade");
            var wizard = (Enemy_Map_4_MushWizard)Enemy("Map_4_MushWizard");
            Assert.Equal(Level_4_5_BossState.Idle_2, boss.curState);
            Assert.False(blade.isCrazy || wizard.isCrazy);

            // The wizard down first: the blade can't die meanwhile, leaves, and comes back crazy on Path_2 with half its hp more.
            Hit(blade, 150);
            Hit(wizard, 200);
            Assert.True(blade.buffable.HadUnstackableBuff<Buff_UndyingRage>());
            Play.Type("wait 5.5\n");
            Assert.Equal(Level_4_5_BossState.BladeTransform, boss.curState);
            Assert.False(blade.IsActive);
            Play.Type("wait 9\n");
            Assert.Equal(Level_4_5_BossState.Idle_3, boss.curState);
            Assert.True(blade.IsActive && blade.isCrazy);
            Assert.Equal("Path_2", blade.PathID);
            Assert.Equal(150, blade.enemyDamageable.CurHp);

            // Its death is the camera's death show, which ends the level won.
            Hit(blade, 200);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", Play.Type("wait 15\nshow\n"));
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_4-5").IsPassed);
        }

        [Fact]
        public void The_challenge_of_4_5_brings_both_bosses_crazy_after_the_second_wave_and_their_two_deaths_clear_it()
        {
            Fresh.Run(Challenge, Opened("4-5", true));
        }

        static void Challenge()
        {
            Play.Start();
            Play.Type(Enter("4-5", true) + Hotkey("6") + FirstFlag + "wait 15\nclick WaveFlag_Panel/WaveFlag(Clone)\nwait 50\n");
            var blade = Enemy("Map_4_MushBlade") as Map_4_Boss;
            var wizard = Enemy("Map_4_MushWizard") as Map_4_Boss;
            Assert.True(blade.isCrazy && wizard.isCrazy);
            Play.Type("wait 2\n");
            Hit(blade, 300);
            Play.Type("wait 4\n");
            Hit(wizard, 300);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", Play.Type("wait 12\nshow\n"));
            Assert.True(LocalLevelThing.LocalLevelDataDic.Get("New_Level_4-5").isChallengeClear);
        }

        /// <summary>Waits by steps of half a second, at most limit seconds, until done holds.</summary>
        static void Until(System.Func<bool> done, float limit = 60)
        {
            for (float t = 0; t < limit && !done(); t += 0.5f) Play.Type("wait 0.5\n");
            Assert.True(done());
        }

        [Fact]
        public void In_4_4_the_big_mushroom_slapped_awake_then_shaken_down_lands_the_titan_that_duels_the_enemy_titan_by_turns_to_the_win()
        {
            Fresh.Run(Titans, Opened("4-4", true));
        }

        static void Titans()
        {
            Play.Start();
            var big = () => Level_4_4_BigMushroom.Instance.CurState;
            // The boss mushroom's shot in the second wave puts the big mushroom to sleep; the player walks over and slaps it.
            Play.Type(Enter("4-4") + Hotkey("6") + "wait 6\n" + FirstFlag + "wait 12\nclick WaveFlag_Panel/WaveFlag(Clone)\n");
            Until(() => big() == BigMushroomState.Dream);
            Play.Type(Key("a", 3) + Key("e") + "wait 3\n");
            Assert.Equal(BigMushroomState.Idle, big());

            // In the last wave the enemy titan comes through the doors; once it alone is left, the big mushroom wakes and is
            // shaken down, and the titan soldier comes out where it lands.
            Until(() => Enemy("Map_4_MushTitan") != null, 40);
            Until(() => big() == BigMushroomState.PreAwake);
            Play.Type(Key("e") + "wait 8\n");
            var titan = Enemy("Map_4_MushTitan").enemyDamageable;
            var soldier = Soldier_MushTitan.mushTitan.soldierDamageable;

            // They take turns 5 s apart, the soldier first, each blow an eighth (300 * 5 / 120 percent) of the other's hp.
            Until(() => titan.CurHp < titan.MaxHp, 10);
            Assert.Equal(titan.MaxHp * 7 / 8, titan.CurHp);
            Assert.Equal(soldier.MaxHp, soldier.CurHp);
            Play.Type("wait 5\n");
            Assert.Equal(soldier.MaxHp * 7 / 8, soldier.CurHp);
            Until(() => !titan.isAlive, 120);
            Assert.Contains("GameUi_SettlementPanel (0, 0) anim VictoryIdle", Play.Type("wait 5\nshow\n"));
        }

        [Fact]
        public void The_sword_costs_six_hearts_of_the_core_its_slash_hits_the_enemy_by_the_player_and_it_is_back_five_seconds_later()
        {
            Fresh.Run(Sword, Opened("4-2"));
        }

        static void Sword()
        {
            Play.Start();
            Play.Type(Enter("4-2") + Key("a", 0.3) + Key("w", 0.5) + Key("e") + "wait 4\n");
            Assert.Equal(4, CoreManager.Instance.MaxHp);
            Assert.True(Map4_PlayerSword.Instance.IsActive && Map4_PlayerSword.Instance.isSwordActive);

            // By the road, a slash at the first goblin that comes near.
            Play.Type(FirstFlag + Key("d", 3.6) + Key("s", 0.3));
            Until(() => EnemyManager.Instance.enemyList.Any(e => UnityEngine.Vector2.Distance(e.CenterPos, PlayerController.Instance.CenterPos) < 2));
            BaseEnemy goblin = EnemyManager.Instance.enemyList.First(e => UnityEngine.Vector2.Distance(e.CenterPos, PlayerController.Instance.CenterPos) < 2);
            string slashed = Play.Type(Key("f") + "wait 1.2\nshow\n");
            Assert.False(goblin.enemyDamageable.isAlive);
            Assert.False(Map4_PlayerSword.Instance.isSwordActive);
            Assert.Contains("SwordBack (", slashed);
            Play.Type("wait 3.9\n");
            Assert.True(Map4_PlayerSword.Instance.isSwordActive);
        }

        [Fact]
        public void A_tree_mushroom_clicked_on_the_tree_is_gone_and_one_left_there_jumps_down_where_its_enemy_comes_out()
        {
            Fresh.Run(TreeMushrooms, Opened("4-2"));
        }

        static void TreeMushrooms()
        {
            Play.Start();
            // The tree's mushrooms come two seconds into the second wave, a second and a half apart.
            Play.Type(Enter("4-2") + FirstFlag + "wait 10\nclick WaveFlag_Panel/WaveFlag(Clone)\nwait 4\n");
            var first = UnityEngine.Object.FindObjectOfType<Map4_TreeMushroom>();
            Play.Type("wait 0.6\nclick GameStuffs/" + first.name + "\nwait 1\n");
            Assert.False(first.gameObject.activeSelf);

            Play.Type("wait 2\n");
            var second = UnityEngine.Object.FindObjectOfType<Map4_TreeMushroom>();
            var landed = second.transform.position;
            for (int i = 0; i < 100 && second.gameObject.activeSelf; i++)
            {
                landed = second.transform.position;
                Play.Type("wait 0.05\n");
            }
            var dancers = EnemyManager.Instance.enemyList.Where(e => e.data.Name == "Map_4_MushDancer").ToList();
            Assert.Single(dancers);
            Assert.True(UnityEngine.Vector2.Distance(dancers[0].transform.position, landed) < 0.6f);
        }
    }
}
