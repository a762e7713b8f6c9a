using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The hero, the player character and inspecting a unit in level 1-1, from the player's typed input.</summary>
    public class HeroTests
    {
        /// <summary>A slot past the tutorial, so 1-1 is open; with levels, the skill levels of hero's three skills.</summary>
        static string Slot(string hero = null, string levels = null)
        {
            string folder = Fresh.Slot(new[] { "0-1" }, false);
            if (levels != null)
            {
                File.WriteAllText(Path.Combine(folder, "GameLocalData", "File_0", "LocalHeroDataDic.json"),
                    "{\"curChooseHeroName\": \"" + hero + "\", \"heroSkillLevelDic\": {\"" + hero + "\": [" + levels + "]}}");
            }
            return folder;
        }

        /// <summary>Title and slot 0; on the map, the hero chosen on the hero panel (when given); city 1-1 and its start.</summary>
        static string ToLevel(string hero = null) =>
            "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + (hero == null ? "" : "click OpenHeroUiArea\nclick LayerPanel/Middle/HomeUi_HeroPanel/HeroList/" + hero
                + "\nclick LayerPanel/Middle/HomeUi_HeroPanel/CloseBtn\n")
            + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-1\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        const string FirstFlag = "click WaveFlag_Panel/FirstWaveFlag(Clone)\n";

        static string Click(float x, float y) => $"mouse {x} {y}\nwait 0.1\npress <Mouse>/leftButton\nwait 0.1\nrelease <Mouse>/leftButton\n";

        static string Key(string key, float hold = 0.1f) => $"press <Keyboard>/{key}\nwait {hold}\nrelease <Keyboard>/{key}\n";

        /// <summary>The move key, then a click on where the hero goes.</summary>
        static string MoveHero(float x, float y) => Key("q") + Click(x, y);

        /// <summary>The Hotpot bought at the altar and thrown onto the build spot at (2, 0).</summary>
        const string PlaceHotpot = "press <Keyboard>/w\nwait 0.5\nrelease <Keyboard>/w\nclick GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_2\n"
            + "press <Keyboard>/d\nwait 1.5\nrelease <Keyboard>/d\nmouse 2 0\nwait 0.1\npress <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 1\n";

        static int Coins(string shown) => int.Parse(Regex.Matches(shown, "CoinText \\(0, 0\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        /// <summary>The lines of the object named name and of what it holds.</summary>
        static string Part(string shown, string name)
        {
            return Regex.Match(shown, "^( *)" + Regex.Escape(name) + " .*\\n(\\1 .*\\n)*", RegexOptions.Multiline).Value;
        }

        [Fact]
        public void The_hero_chosen_on_the_map_is_placed_fights_casts_a_skill_that_then_cools_and_moves_where_sent()
        {
            Fresh.Run(HeroFights, Slot());
        }

        static void HeroFights()
        {
            Play.Start();
            string placed = Play.Type(ToLevel("Hero_Witch") + MoveHero(10, 0) + "wait 2\nshow\n");
            Assert.Contains("Hero_Witch(Clone) (10, 0) anim Idle", placed);

            // Her bullets kill the first goblins, which pay.
            int before = Coins(Play.Type(FirstFlag + "wait 0.5\nshow\n"));
            string fought = Play.Type("wait 10\nshow\n");
            Assert.True(Coins(fought) > before);

            string cast = Play.Type(Key("1") + Click(9, 4) + "wait 0.2\nshow\n");
            Assert.Contains("Hero_Witch(Clone) (10, 0) anim Skill_1", cast);
            Assert.Contains("Skill_1 (9, 4) anim Trigger", cast);
            Assert.Contains("audio Hero_Witch_Skill_1_Fx playing", cast);

            string refused = Play.Type("wait 1\n" + Key("1") + "wait 0.1\nshow\n");
            Assert.Contains("CdMask", Part(Part(refused, "SkillCdPanel"), "Skill_1"));
            Assert.Contains("audio HeroSkillInCdFx playing", refused);

            string moved = Play.Type(MoveHero(2, 0) + "wait 1.5\nshow\n");
            Assert.Contains("Hero_Witch(Clone) (2, 0)", moved);
        }

        [Fact]
        public void The_player_walks_picks_up_a_placed_tower_carries_it_and_throws_it_onto_another_spot()
        {
            Fresh.Run(PlayerCarries, Slot());
        }

        static void PlayerCarries()
        {
            Play.Start();
            string placed = Play.Type(ToLevel() + FirstFlag + "wait 0.5\n" + PlaceHotpot + "show\n");
            Assert.Contains("Tower_Hotpot(Clone) (2, 0)", placed);
            Assert.Contains("Player (-2, 2) anim Idle", placed);

            string carried = Play.Type(Key("d", 1) + Key("s", 0.55f) + Key("space") + "wait 1\nshow\n");
            Assert.Matches("Player \\(2, -0.\\d+\\) anim PickIdle", carried);
            Assert.Matches("Box \\(2, 1.\\d+\\) sprite Tower_Hotpot", carried);
            Assert.Contains("BuildSpot_1 (2, 0) anim Blank_Idle", carried);

            string thrown = Play.Type(Key("a", 1.2f) + Click(-4, -1) + "wait 2\nshow\n");
            Assert.Contains("Tower_Hotpot(Clone) (-4, -1)", thrown);
            Assert.Contains("BuildSpot_1 (2, 0) anim Idle", thrown);
            Assert.Matches("Player \\(-2.8, -0.\\d+\\) anim Idle", thrown);
        }

        [Fact]
        public void A_clicked_enemy_shows_its_name_and_hp_which_drop_as_it_is_hit_and_the_panel_hides_when_it_dies()
        {
            Fresh.Run(InspectEnemy, Slot());
        }

        static void InspectEnemy()
        {
            Play.Start();
            // The move key's aim, given up with a right click, leaves the next left click to the game.
            string shown = Play.Type(ToLevel() + MoveHero(10, 0) + "wait 2\n" + FirstFlag + Key("q")
                + "wait 0.2\npress <Mouse>/rightButton\nwait 0.1\nrelease <Mouse>/rightButton\nwait 2.6\n" + Click(16.8f, 4.5f) + "show\n");
            string panel = Part(shown, "EnemyDetailPanel");
            Assert.Contains("Text (109, 0) text \"Goblin\"", panel);
            Assert.Contains("text \"30/30\"", panel);
            Assert.Contains("Value (0, 0) text \"3-6\"", panel);

            // Alice's drones hit it as it walks past her, a second at a time, till it dies.
            bool hit = false;
            for (int i = 0; i < 14; i++)
            {
                hit |= Regex.IsMatch(Part(Play.Type("wait 1\nshow\n"), "EnemyDetailPanel"), "text \"([1-9]|[12][0-9])/30\"");
            }
            Assert.True(hit);
            Assert.DoesNotContain("EnemyDetailPanel", Play.Type("show\n"));
        }

        /// <summary>Witch's first skill: the key, then a click on (9, 4).</summary>
        static readonly string Blast = Key("1") + Click(9, 4) + "wait 0.1\n";

        [Fact]
        public void A_skill_is_cast_while_it_has_a_charge_and_its_charges_come_from_the_slots_skill_level()
        {
            Fresh.Run(TwoCharges, Slot("Hero_Witch", "6, 0, 0"));
        }

        /// <summary>Level 6 (its data's Level_6.ChargeTimes 2): two casts in a row, the third refused.</summary>
        static void TwoCharges()
        {
            Play.Start();
            Play.Type(ToLevel() + MoveHero(10, 0) + "wait 2\n" + Blast);
            string second = Play.Type("wait 1.2\n" + Blast + "show\n");
            Assert.Contains("Hero_Witch(Clone) (10, 0) anim Skill_1", second);
            Assert.DoesNotContain("HeroSkillInCdFx", second);

            string third = Play.Type("wait 1.2\n" + Blast + "show\n");
            Assert.Contains("audio HeroSkillInCdFx playing", third);
            Assert.Contains("CdMask", Part(Part(third, "SkillCdPanel"), "Skill_1"));
        }

        [Fact]
        public void The_dragons_first_skill_ignites_what_it_hits_and_after_a_move_the_cursor_is_normal_again()
        {
            Fresh.Run(DragonIgnites, Slot());
        }

        static void DragonIgnites()
        {
            Play.Start();
            // The dragon on the road at (-6, -4); the waves called early bring wave 3's orc (120 hp) down the road.
            Play.Type(ToLevel("Hero_FireDragon") + MoveHero(-6, -4) + "wait 2\n" + FirstFlag
                + "wait 12\nclick WaveFlag_Panel/WaveFlag(Clone)\nwait 12\nclick WaveFlag_Panel/WaveFlag(Clone)\nwait 13\n");
            string hit = Play.Type(Key("1") + Click(11, 4) + "wait 1.5\n" + Click(9.4f, 4.5f) + "show\n");
            string burnt = Play.Type("wait 1\nshow\n");
            Assert.DoesNotContain("Exception", hit);
            Assert.True(OrcHp(burnt) < OrcHp(hit));

            string moved = Play.Type(MoveHero(0, -4) + "wait 1\nshow\n");
            Assert.Contains("anim Normal_Idle", Part(moved, "GameCursor"));
            Assert.Contains("anim Normal_Click", Part(Play.Type("mouse 2 -2\npress <Mouse>/leftButton\nwait 0.05\nshow\n"), "GameCursor"));
        }

        static int OrcHp(string shown) => int.Parse(Regex.Match(Part(shown, "EnemyDetailPanel"), "text \"(\\d+)/120\"").Groups[1].Value);

        [Fact]
        public void A_carried_tower_lands_on_the_spot_nearest_the_pointer_within_the_players_throw_range()
        {
            Fresh.Run(ThrowRange, Slot());
        }

        static void ThrowRange()
        {
            Play.Start();
            Play.Type(ToLevel() + FirstFlag + "wait 0.5\n" + PlaceHotpot + Key("d", 1) + Key("s", 0.55f) + Key("space") + "wait 1\n");

            // Spot 2 at (10, 0) is 8 away: out of reach, the tower goes back onto spot 1 under the player.
            string back = Play.Type(Click(10, 0) + "wait 2\nshow\n");
            Assert.Contains("Tower_Hotpot(Clone) (2, 0)", back);
            Assert.Contains("BuildSpot_2 (10, 0) anim Idle", back);

            // Picked up again and carried 4 to the right, spot 2 is within the 5 of the throw.
            string there = Play.Type(Key("space") + "wait 1\n" + Key("d", 1) + Click(10, 0) + "wait 2\nshow\n");
            Assert.Contains("Tower_Hotpot(Clone) (10, 0)", there);
            Assert.Contains("BuildSpot_1 (2, 0) anim Idle", there);
        }

        [Fact]
        public void A_clicked_barracks_soldier_shows_its_details_and_a_clicked_tower_its_range_and_upgrade()
        {
            Fresh.Run(InspectBarracks, Slot());
        }

        static void InspectBarracks()
        {
            Play.Start();
            // The Chicken barracks (the altar's first cell) on spot (2, 0); its soldier stands at its flag near (2.49, -3.43).
            Play.Type(ToLevel() + FirstFlag + "wait 0.5\n" + PlaceHotpot.Replace("Cell_2", "Cell_0") + "wait 3\n");
            string soldier = Part(Play.Type(Click(2.49f, -3.13f) + "show\n"), "SoldierDetailPanel");
            Assert.Contains("text \"Chicken\"", soldier);
            Assert.Contains("text \"100/100\"", soldier);

            string tower = Play.Type(Click(2, 0.5f) + "show\n");
            Assert.Contains("TowerNextLevelUi (2, 2)", tower);
            Assert.Contains("DamagerRange (2, 2)", tower);
            Assert.DoesNotContain("SoldierDetailPanel", tower);

            string none = Play.Type(Click(0, -2) + "show\n");
            Assert.DoesNotContain("TowerNextLevelUi", none);
            Assert.DoesNotContain("DetailPanel", none);
        }

        [Fact]
        public void A_soldiers_details_follow_its_hp_and_hide_when_the_click_goes_elsewhere()
        {
            Fresh.Run(InspectSoldier, Slot());
        }

        static void InspectSoldier()
        {
            Play.Start();
            string shown = Play.Type(ToLevel("Hero_Hammer") + MoveHero(6, 1) + "wait 3\n" + FirstFlag + Click(6, 1.5f) + "wait 0.1\nshow\n");
            string panel = Part(shown, "SoldierDetailPanel");
            Assert.Contains("text \"Hammer\"", panel);
            Assert.Contains("text \"250/250\"", panel);
            Assert.Contains("Value (0, 0) text \"10-14\"", panel);

            // The goblins coming down the road fight him.
            bool hit = false;
            for (int i = 0; i < 10 && !hit; i++)
            {
                hit = Regex.IsMatch(Part(Play.Type("wait 2\nshow\n"), "SoldierDetailPanel"), "text \"(1?[0-9]?[0-9]|2[0-4][0-9])/250\"");
            }
            Assert.True(hit);

            Assert.DoesNotContain("DetailPanel", Play.Type(Click(0, -2) + "wait 0.1\nshow\n"));
        }
    }
}
