using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using buff;
using Enemy;
using game.manager;
using soldier;
using tower;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The towers of level 1-1 from the player's typed input, and the rules they rest on.</summary>
    public class TowerTests
    {
        /// <summary>A slot past the tutorial (0-1) with the developer's hotkeys on; passed 1-1 too when given its tower record.</summary>
        static string Slot(string towerThing = null)
        {
            string folder = Fresh.Slot(towerThing != null ? new[] { "0-1", "1-1" } : new[] { "0-1" }, true);
            if (towerThing != null) File.WriteAllText(Path.Combine(folder, "GameLocalData", "File_0", "LocalTowerThing.json"), towerThing);
            return folder;
        }

        const string ToMap = "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n";

        /// <summary>The map's city 1-1 and its start; the player has fallen in after 5 s.</summary>
        const string ToLevel = "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-1\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        /// <summary>The first wave comes, with the coins it brings.</summary>
        const string FirstFlag = "click WaveFlag_Panel/FirstWaveFlag(Clone)\n";

        static string Key(string key, double seconds) => $"press <Keyboard>/{key}\nwait {seconds}\nrelease <Keyboard>/{key}\n";

        static string Hotkey(string key) => "press <Keyboard>/leftShift\n" + Key(key, 0.1) + "release <Keyboard>/leftShift\n";

        /// <summary>Left Shift and 5: 10000 coins. Left Shift and 0: every level passed, level 3 and the skills unlocked.</summary>
        static readonly string Coins = Hotkey("5"), UnlockAll = Hotkey("0");

        /// <summary>Into the altar, the basic tower of the ring's cell bought (0 Chicken, 1 Durian, 2 Hotpot, 3 Meat, 4 Mushroom), thrown onto the build spot at (10, 0), and back.</summary>
        static string PlaceAtSpot2(int cell) => Key("w", 0.5) + $"click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_{cell}\n" + Key("d", 3.5)
            + "mouse 10 0\nwait 0.1\n" + Key("space", 0.1) + "wait 0.5\n" + Key("a", 3.5);

        /// <summary>From the altar to the tower at (10, 0).</summary>
        static readonly string ToSpot2 = Key("d", 4.5) + Key("s", 0.4);

        /// <summary>Holding the interact key on the tower charges coins into it.</summary>
        static readonly string Charge = Key("e", 2.5) + "wait 1\n";

        const string NextLevelUi = "GameWorldUiManager/Tower_Ui_Panel/GameUi_UpgradePanel(Clone)/TowerNextLevelUi/";

        static int CoinsShown(string shown) => int.Parse(Regex.Matches(shown, "CoinText \\(0, 0\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        static T Tower<T>() where T : BaseTower => TowerManager.Instance.towerList.OfType<T>().Single();

        [Fact]
        public void A_tower_lobs_its_shells_at_the_enemies_in_its_range_and_kills_them()
        {
            Fresh.Run(Attack, Slot());
        }

        static void Attack()
        {
            Play.Start();
            string placed = Play.Type(ToMap + ToLevel + FirstFlag + PlaceAtSpot2(1) + "wait 4\nshow\n");
            Assert.Contains("Tower_Durian(Clone) (10, 0)", placed);
            Assert.Contains("Bullet_Durian(Clone)", placed);
            Assert.True(CoinsShown(Play.Type("wait 10\nshow\n")) >= CoinsShown(placed) + 16);
        }

        [Fact]
        public void A_tower_charged_with_its_price_takes_a_branch_then_level_3_then_its_skill_once_unlocked()
        {
            // Passing 1-1 opened level 3 and the slime tower; 1-2, which opens the skills, is not passed.
            Fresh.Run(Upgrade, Slot("{\"CanUpgradeToLevel3\": true}"));
        }

        static void Upgrade()
        {
            Play.Start();
            // 20 coins left after the chicken barracks (and some goblins' 8): the charge stops short of the slime's 110.
            string poor = Play.Type(ToMap + ToLevel + FirstFlag + PlaceAtSpot2(0) + ToSpot2 + Charge + "show\n");
            Assert.InRange(Tower<Chicken_Tower>().CurrentCoin, 20, 109);
            Assert.DoesNotContain("text \"MAX\"", poor);

            string full = Play.Type(Coins + Charge + "show\n");
            Assert.Contains("Price (10, 2) text \"MAX\"", full);
            string level2 = Play.Type("click " + NextLevelUi + "NextTower_1_Btn\nwait 1\nshow\n");
            Assert.Contains("Tower_Slime_Level1(Clone) (10, 0)", level2);

            // Level 3 needs no click: the full charge upgrades it.
            string level3 = Play.Type(Charge + "show\n");
            Assert.Contains("Tower_Slime_Level2(Clone) (10, 0)", level3);

            // The skill stays locked: nothing is charged.
            Play.Type(Charge);
            var slime = Tower<BlackKnight_Tower>();
            Assert.Equal(0, slime.CurrentCoin);
            Assert.False(slime.CanUpgrade);

            // Unlocked, the skill is bought: its soldier, the fire slime master, joins the flag.
            string skill = Play.Type(UnlockAll + Charge + "show\n");
            Assert.True(slime.IsFinal);
            Assert.Equal(150, slime.CurrentCoin);
            Assert.Contains("Soldier_SlimeSkull_Level3_Fire(Clone)", skill);
        }

        [Fact]
        public void A_barracks_soldiers_hold_its_flag_on_the_road_block_goblins_follow_the_flag_and_come_back_after_dying()
        {
            Fresh.Run(Barracks, Slot());
        }

        static bool OnRoad(Vector3 pos) => game.Point.IsRoad(VectorThing.Point(pos));

        static void Barracks()
        {
            Play.Start();
            Play.Type(ToMap + ToLevel + Coins + PlaceAtSpot2(0) + "wait 4\n");
            var chicken = Tower<Chicken_Tower>();
            Vector3 flag = chicken.flag.gatherPos;
            Assert.True(OnRoad(flag));
            Assert.All(chicken.flag.soldierList, soldier => Assert.True(Vector3.Distance(soldier.RealPos, soldier.standTrans) < 0.2f));

            // A goblin of the first wave coming down the road is held by a soldier and fights it.
            Play.Type(FirstFlag + "wait 12\n");
            Assert.Contains(EnemyManager.Instance.enemyList, enemy => enemy.enemyDamageable.isTaunt);

            // Picked up, the barracks loses its soldiers; put down at (2, 0), its flag is on the road by it, where a new one goes.
            Play.Type(Key("d", 4.08) + Key("s", 0.5) + Key("space", 0.1) + "wait 0.5\n");
            Assert.DoesNotContain(SoldierManager.Instance.soldierList, soldier => soldier.soldierState != SoldierState.Dead);
            Play.Type(Key("w", 0.5) + Key("a", 1.5) + "mouse 2 0\nwait 0.1\n" + Key("space", 0.1) + "wait 5\n");
            Vector3 moved = chicken.flag.gatherPos;
            Assert.True(OnRoad(moved));
            Assert.True(Vector3.Distance(moved, new Vector3(2, 0)) < 4);
            // The new soldier is there, at its place or on a goblin it met there.
            Assert.True(Vector3.Distance(chicken.flag.soldierList[0].RealPos, moved) < 1.5f);

            // Left Shift and L kill every soldier; the barracks sends a new one after its 10 s.
            Play.Type(Hotkey("l") + "wait 1\n");
            Assert.Equal(0, chicken.flag.soldierCount);
            Play.Type("wait 10\n");
            Assert.True(chicken.flag.soldierCount > 0);
        }

        /// <summary>Every level passed (every tower open), then back to the title and into the slot again, whose map reads it.</summary>
        static readonly string Unlocked = ToMap + UnlockAll + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/SettingBtn\n"
            + "click LayerPanel/Middle/HomeUi_SettingPanel/Panel/BackToMenu_Btn\nwait 4\n" + ToMap;

        [Fact]
        public void A_cannon_shell_of_the_oil_form_leaves_an_orc_burning_a_few_hp_a_second_until_the_burning_ends()
        {
            Fresh.Run(Burning, Slot());
        }

        static void Burning()
        {
            Play.Start();
            // The cannon tower's form 2, chosen in the tower panel: its shells leave the enemies burning in oil.
            Play.Type(Unlocked + "click OpenTowerUiArea\nclick LayerPanel/Middle/HomeUi_TowerPanel/TowerGroups/Durian/Towers/Tower_PaoDan_Level2/Detail\n"
                + "click LayerPanel/Middle/HomeUi_TowerPanel/TowerFormPanel/Form_2\nclick LayerPanel/Middle/HomeUi_TowerPanel/CloseBtn\n"
                + ToLevel + Coins + FirstFlag + PlaceAtSpot2(1) + ToSpot2 + Charge + "click " + NextLevelUi + "NextTower_1_Btn\nwait 1\n");
            Assert.Equal(2, Tower<PaoDan_Tower>().form);

            // The third wave's orcs live through a shell; the first one set burning...
            BaseEnemy orc = null;
            for (int i = 0; i < 600 && orc == null; i++)
            {
                Play.Type("wait 0.1\n");
                orc = EnemyManager.Instance.enemyList.FirstOrDefault(enemy => enemy.name == "Orc(Clone)" && enemy.buffable.HadUnstackableBuff<Buff_PaoTaOil_Burning>());
            }
            // ... and the tower taken up at once: once its last shells have landed, the burning alone takes the orc's
            // hp each second, then ends.
            Play.Type(Key("a", 0.44) + Key("s", 0.1) + Key("space", 0.1) + "wait 1.5\n");
            Assert.True(Player.PlayerController.isHolding);
            int hp = orc.enemyDamageable.CurHp;
            Play.Type("wait 1\n");
            Assert.InRange(orc.enemyDamageable.CurHp, hp - 10, hp - 1);
            Play.Type("wait 3\n");
            Assert.False(orc.buffable.HadUnstackableBuff<Buff_PaoTaOil_Burning>());
            hp = orc.enemyDamageable.CurHp;
            Play.Type("wait 2\n");
            Assert.Equal(hp, orc.enemyDamageable.CurHp);
        }

        [Fact]
        public void A_tower_aims_at_the_enemy_in_its_range_nearest_the_end_of_the_path_and_at_none_beyond_its_range()
        {
            Fresh.Run(Targets, Slot());
        }

        static void Targets()
        {
            Play.Start();
            // The hotpot at (10, 0) reaches 6: the first goblins come down the road past it.
            Play.Type(ToMap + ToLevel + FirstFlag + PlaceAtSpot2(2) + "wait 1\n");
            var hotpot = Tower<Hotpot_Tower>();
            float range = hotpot.damager.normalCauseDamager.FinalAtkRange;
            bool both = false;
            for (int i = 0; i < 40 && !both; i++)
            {
                Play.Type("wait 0.25\n");
                var inRange = EnemyManager.Instance.enemyList.Where(enemy => Vector2.Distance(enemy.RealPos, hotpot.RealPos) <= range - 0.2f).ToList();
                var beyond = EnemyManager.Instance.enemyList.Where(enemy => Vector2.Distance(enemy.RealPos, hotpot.RealPos) > range + 0.2f).ToList();
                hotpot.damager.SortEnemy();
                Assert.DoesNotContain(hotpot.damager.Damageables, damageable => beyond.Any(enemy => enemy.enemyDamageable == damageable));
                both = inRange.Count >= 2;
                if (both)
                {
                    // The goblins walk one road: the one walked farthest has the least left.
                    BaseEnemy ahead = inRange.OrderByDescending(enemy => enemy.nextIndex)
                        .ThenBy(enemy => Vector2.Distance(enemy.RealPos, enemy.WayPoints[enemy.nextIndex])).First();
                    Assert.Equal(ahead.enemyDamageable, hotpot.damager.target);
                }
            }
            Assert.True(both);
        }

        [Fact]
        public void A_level_2_tower_charges_nothing_and_offers_no_level_3_before_1_1_is_passed()
        {
            Fresh.Run(Level3Locked, Slot());
        }

        static void Level3Locked()
        {
            Play.Start();
            string slime = Play.Type(ToMap + ToLevel + FirstFlag + PlaceAtSpot2(0) + Coins + ToSpot2 + Charge + "click " + NextLevelUi + "NextTower_1_Btn\nwait 1\n"
                + Charge + "show\n");
            var tower = Tower<BlackKnight_Tower>();
            Assert.Equal("Tower_Slime_Level1", tower.data.Name);
            Assert.Equal(0, tower.CurrentCoin);
            Assert.False(tower.CanUpgrade);
            Assert.DoesNotContain("NextTower_3_Btn", slime);
        }

        [Fact]
        public void Buffs_stack_one_per_add_or_keep_one_per_kind_leave_by_their_giver_and_expire_after_their_time()
        {
            Fresh.Run(Stacks, Slot());
        }

        static void Stacks()
        {
            Play.Start();
            Play.Type(ToMap + ToLevel + FirstFlag + PlaceAtSpot2(2) + "wait 1\n");
            var hotpot = Tower<Hotpot_Tower>();
            BaseEnemy goblin = EnemyManager.Instance.enemyList[0];
            goblin.enemyDamageable.SetInvulnerability(true);

            // The pyroblast's burning stacks, one for each add; a giver takes back only its own.
            goblin.buffable.AddStackableBuff<Buff_Pyroblast_Burning>(hotpot).StartBuff();
            goblin.buffable.AddStackableBuff<Buff_Pyroblast_Burning>(hotpot).StartBuff();
            goblin.buffable.AddStackableBuff<Buff_Pyroblast_Burning>(goblin).StartBuff();
            Assert.Equal(3, goblin.buffable.GetStackableBuffCount<Buff_Pyroblast_Burning>());
            goblin.buffable.RemoveStackableBuff<Buff_Pyroblast_Burning>(hotpot);
            Assert.Equal(1, goblin.buffable.GetStackableBuffCount<Buff_Pyroblast_Burning>());

            // The oil does not: added again, it is the one already there, whose 3 s start over.
            var oil = goblin.buffable.AddUnstackableBuff<Buff_PaoTaOil_Burning>(hotpot);
            oil.StartBuff();
            Play.Type("wait 2\n");
            Assert.Same(oil, goblin.buffable.AddUnstackableBuff<Buff_PaoTaOil_Burning>(goblin));
            oil.StartBuff();
            Play.Type("wait 2\n");
            Assert.Equal(0, goblin.buffable.GetStackableBuffCount<Buff_Pyroblast_Burning>());
            Assert.True(goblin.buffable.HadUnstackableBuff<Buff_PaoTaOil_Burning>());
            Play.Type("wait 1.5\n");
            Assert.False(goblin.buffable.HadUnstackableBuff<Buff_PaoTaOil_Burning>());
        }
    }
}
