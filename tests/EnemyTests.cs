using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Enemy;
using other;
using plug;
using soldier;
using tower;
using Xunit;

namespace Tests
{
    /// <summary>The enemies of map 2's levels and the rules they rest on, from the player's typed input.</summary>
    public class EnemyTests
    {
        /// <summary>A slot whose player has passed every level before map 2's, and those of map 2 up to the one before level.</summary>
        static string Opened(string level, bool editor = false) =>
            Fresh.Slot(new[] { "0-1", "1-1", "1-2", "1-3", "1-4", "1-5", "2-1", "2-2" }.TakeWhile(l => l != level), editor);

        /// <summary>Into the level from the title; the player has fallen in.</summary>
        static string Enter(string level) => "wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
            + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_" + level + "\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n";

        /// <summary>The first wave called, a basic tower (0 the barracks, 2 the hotpot) bought at the altar and thrown onto the build spot at (2, 0), beside the path.</summary>
        static string Build(int tower) => "click WaveFlag_Panel/FirstWaveFlag(Clone)\nwait 0.5\npress <Keyboard>/w\nwait 0.5\nrelease <Keyboard>/w\n"
            + "click GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_" + tower + "\n"
            + "press <Keyboard>/d\nwait 1.5\nrelease <Keyboard>/d\nmouse 2 0\nwait 0.1\npress <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 1\n";

        static string Start(string level, int tower) => Enter(level) + Build(tower);

        /// <summary>From now on, every hit an enemy takes: its name, the hp the hit took after defence, whether it was critical.</summary>
        static List<(string name, int damage, bool critical)> Hits()
        {
            var hits = new List<(string, int, bool)>();
            EnemyManager.Instance.onEnemySpawn.AddListener(enemy => enemy.enemyDamageable.AddOnTakeDamageEvent(
                (damager, cause, damageable) => hits.Add((enemy.data.Name, cause.lastHitRealDamage, cause.lastHitIsCritical))));
            return hits;
        }

        static int Coins(string shown) => int.Parse(Regex.Matches(shown, "CoinText \\(0, 0\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        static int CoreHp(string shown) => int.Parse(Regex.Matches(shown, "CoreHpText \\([^)]*\\) text \"(\\d+)\"")[^1].Groups[1].Value);

        static BaseEnemy Enemy(string name) => EnemyManager.Instance.enemyList.FirstOrDefault(e => e.data.Name == name);

        static BaseTower Tower() => UnityEngine.Object.FindObjectOfType<BaseTower>();

        [Fact]
        public void Enemies_walk_their_path_are_blocked_and_fought_by_a_soldier_and_pay_their_coins_when_they_die()
        {
            Fresh.Run(BlockedAndPaid, Opened("2-1"));
        }

        static void BlockedAndPaid()
        {
            Play.Start();
            string walking = Play.Type(Start("2-1", 0) + "show\n");
            Assert.Contains("Tower_Chicken(Clone) (2, 0)", walking);
            Assert.Matches("Goblin\\(Clone\\) \\(1\\d[.\\d]*, 4\\) anim Walk", walking);

            // The first goblin turns down at (6, 4) and along y -1 to the barracks' soldier, who holds it.
            string held = Play.Type("wait 13\nshow\n");
            BaseEnemy goblin = EnemyManager.Instance.enemyList[0];
            Assert.True(goblin.enemyDamageable.isBlocking);
            Assert.Equal(-1, goblin.transform.position.y, 1);
            Assert.Contains("Soldier_Chicken(Clone)", held);
            int coins = Coins(held);

            // They trade blows until the goblin dies and pays its 8 coins.
            string fought = Play.Type("wait 7\nshow\n");
            Assert.True(Coins(fought) >= coins + 8);
            Assert.True(SoldierManager.Instance.soldierList[0].soldierDamageable.CurHp < 100);
        }

        [Fact]
        public void A_soldier_holds_a_walking_enemy_but_neither_a_flying_nor_an_unstoppable_one()
        {
            Fresh.Run(Blocking, Opened("2-3"));
        }

        static void Blocking()
        {
            Play.Start();
            Play.Type(Start("2-3", 0) + "wait 6\n");
            BaseEnemy flyfish = Enemy("Flyfish"), beast = Enemy("HensinDruid_Form2");
            Assert.True(flyfish.enemyDamageable.isFloat);
            Assert.True(beast.StatusContainer.HadState(StateType.Unstoppable));

            string shown = Play.Type("wait 8\nshow\n");
            BaseEnemy goblin = Enemy("Goblin");
            Assert.True(goblin.enemyDamageable.isBlocking);
            // The fish got by the soldier to the core (1 hp), the beast is past it and walks on.
            Assert.Null(Enemy("Flyfish"));
            Assert.Equal(9, CoreHp(shown));
            Assert.False(beast.enemyDamageable.isBlocking);
            Assert.True(beast.transform.position.x < goblin.transform.position.x - 2);
        }

        [Fact]
        public void A_flying_enemy_passes_a_tower_that_cannot_hit_flying_ones_which_kills_the_walking_ones()
        {
            Fresh.Run(Flying, Opened("2-3"));
        }

        static void Flying()
        {
            Play.Start();
            Play.Type(Enter("2-3"));
            var hits = Hits();
            Play.Type(Build(2));
            Assert.True(Enemy("Flyfish").enemyDamageable.isFloat);
            Assert.False(Tower().damager.normalCauseDamager.Parameter.IsAtkFloat);

            string shown = Play.Type("wait 12\nshow\n");
            var hurt = hits.Select(hit => hit.name).ToList();
            Assert.Contains("Goblin", hurt);
            Assert.Contains("HensinDruid_Form2", hurt);
            Assert.DoesNotContain("Flyfish", hurt);
            Assert.Null(Enemy("Goblin"));
            // Untouched, the fish got to the core and took its 1 hp.
            Assert.Null(Enemy("Flyfish"));
            Assert.Equal(9, CoreHp(shown));
        }

        [Fact]
        public void A_flying_enemy_falls_to_a_tower_that_hits_flying_ones()
        {
            Fresh.Run(FlyingFalls, Opened("2-3", true));
        }

        /// <summary>The hotpot, given the developer's coins, charged up by the player and turned into an archer, which hits flying enemies.</summary>
        static void FlyingFalls()
        {
            Play.Start();
            Play.Type(Enter("2-3"));
            var hits = Hits();
            Play.Type(Build(2) + "press <Keyboard>/leftShift\npress <Keyboard>/5\nwait 0.1\nrelease <Keyboard>/5\nrelease <Keyboard>/leftShift\n"
                + "press <Keyboard>/d\nwait 1\nrelease <Keyboard>/d\npress <Keyboard>/s\nwait 0.55\nrelease <Keyboard>/s\n"
                + "press <Keyboard>/e\nwait 2.5\nrelease <Keyboard>/e\nwait 0.5\n"
                + "click GameWorldUiManager/Tower_Ui_Panel/GameUi_UpgradePanel(Clone)/TowerNextLevelUi/NextTower_1_Btn\nwait 1\n");
            Assert.True(Tower().damager.normalCauseDamager.Parameter.IsAtkFloat);
            Play.Type("wait 12\n");
            // Shot down: the hits took the fish's 40 hp and it is gone.
            Assert.True(hits.Where(hit => hit.name == "Flyfish").Sum(hit => hit.damage) >= 40);
            Assert.Null(Enemy("Flyfish"));
        }

        [Fact]
        public void The_druid_at_half_hp_mid_shot_changes_into_its_second_form_where_it_stood()
        {
            Fresh.Run(DruidChanges, Opened("2-3"));
        }

        /// <summary>The barracks on (2, 0), whose soldier the druid stops to shoot; back to the altar, the hotpot thrown onto (8, 1), under whose fire it comes.</summary>
        static void DruidChanges()
        {
            Play.Start();
            Play.Type(Start("2-3", 0) + "press <Keyboard>/a\nwait 1.5\nrelease <Keyboard>/a\nwait 0.5\nclick GameUi_ChooseTower_Panel(Clone)/CurrentTower/Cell_2\n"
                + "press <Keyboard>/d\nwait 3\nrelease <Keyboard>/d\nmouse 8 1\nwait 0.1\npress <Keyboard>/space\nwait 0.1\nrelease <Keyboard>/space\nwait 28\n");
            Assert.NotNull(Enemy("HensinDruid"));
            string seen = "";
            for (int i = 0; i < 40 && Enemy("HensinDruid") != null; i++)
            {
                seen += Play.Type("wait 0.5\nshow\n");
            }
            Assert.Contains("HensinDruid(Clone) (6.34, 2.4) anim Skill", seen);
            Assert.Null(Enemy("HensinDruid"));
            Assert.Equal(6.34, Enemy("HensinDruid_Form2").transform.position.x, 2);
        }

        [Fact]
        public void The_spider_girl_wraps_the_soldier_holding_her_in_an_egg_at_most_once_every_twelve_seconds()
        {
            Fresh.Run(SpiderEgg, Opened("2-2"));
        }

        static void SpiderEgg()
        {
            Play.Start();
            Play.Type(Start("2-2", 0));
            var casts = new List<float>();
            BaseEnemy girl = Enemy("DegenerateSpiderGirl");
            for (int i = 0; i < 80; i++)
            {
                Play.Type("wait 0.5\n");
                if (girl.enemyState == EnemyState.Skill && (casts.Count == 0 || UnityEngine.Time.time - casts[^1] > 1))
                {
                    // She casts only while a soldier holds her.
                    Assert.True(girl.enemyDamageable.isBlocking);
                    casts.Add(UnityEngine.Time.time);
                    if (casts.Count == 1)
                    {
                        // The egg roots the soldier holding her and takes its 5 hp a second, 4 through its physical defence of 10.
                        Assert.Contains("SpiderGirlEgg(Clone)", Play.Type("wait 1\nshow\n"));
                        BaseSoldier rooted = SoldierManager.Instance.soldierList.Single(s => s.StatusContainer.HadState(StateType.Root));
                        int hp = rooted.soldierDamageable.CurHp;
                        Play.Type("wait 2\n");
                        Assert.True(rooted.soldierDamageable.CurHp <= hp - 8);
                    }
                }
            }
            Assert.Equal(2, casts.Count);
            Assert.InRange(casts[1] - casts[0], 12.5f, 14f);
        }

        [Fact]
        public void Hits_lose_the_share_of_their_kind_of_defence_and_criticals_deal_their_percent_before_it()
        {
            Fresh.Run(Defence, Opened("2-1"));
        }

        static void Defence()
        {
            Play.Start();
            Play.Type(Enter("2-1"));
            var hits = Hits();
            Play.Type(Build(2) + "wait 5\n");

            // A sure critical of 300 percent on a hit of 10 deals 30, of which the orc's physical defence of 30 takes 30 percent;
            // a magic hit passes it; a hit that misses deals nothing.
            BaseEnemy orc = Enemy("Orc");
            Damager damager = Tower().damager;
            var critical = new CauseDamager(new DamagerParameter { MinAtk = 10, MaxAtk = 10, criticalRate = 100, criticalDamage = 300 });
            damager.CauseDamage(critical, orc.enemyDamageable);
            Assert.True(critical.lastHitIsCritical);
            Assert.Equal(120 - 21, orc.enemyDamageable.CurHp);
            var magic = new CauseDamager(new DamagerParameter { MinAtk = 10, MaxAtk = 10, IsMagic = true });
            damager.CauseDamage(magic, orc.enemyDamageable);
            Assert.Equal(120 - 31, orc.enemyDamageable.CurHp);
            magic.HitRate.ExtraValue = -100;
            damager.CauseDamage(magic, orc.enemyDamageable);
            Assert.Equal(120 - 31, orc.enemyDamageable.CurHp);

            // The hotpot's own physical hits of 10 to 14: whole on the goblins and on the archer (magic defence 10), 30 percent
            // off on the orc; none is critical.
            hits.Clear();
            Play.Type("wait 20\n");
            Assert.Contains(hits, hit => hit.name == "GoblinArcher");
            Assert.All(hits.Where(hit => hit.name != "Orc"), hit => Assert.InRange(hit.damage, 10, 14));
            Assert.Contains(hits, hit => hit.name == "Orc");
            Assert.All(hits.Where(hit => hit.name == "Orc"), hit => Assert.InRange(hit.damage, 7, 9));
            Assert.DoesNotContain(hits, hit => hit.critical);
        }
    }
}
