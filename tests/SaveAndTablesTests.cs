/*
 * Checks that the config tables load from the game's resources and that a bad hero row makes
 * cfg.Tables throw. Both facts start from a new data folder.
 */
using System;
using Bright.Serialization;
using game.manager;
using Xunit;

namespace Tests
{
    /// <summary>The data layer: the config tables.</summary>
    public class SaveAndTablesTests
    {
        [Fact]
        public void Tables_load_every_config_table_from_the_resources()
        {
            Fresh.Run(LoadTables, Fresh.NewDataFolder());
        }

        static void LoadTables()
        {
            Play.Start();
            cfg.Tables tables = Loader.Tables;
            Assert.NotEmpty(tables.Enemy_Parameter_Json.DataList);
            Assert.NotEmpty(tables.Soldier_Parameter_Json.DataList);
            Assert.NotEmpty(tables.Tower_Parameter_Json.DataList);
            Assert.NotEmpty(tables.Buff_Parameter_Json.DataList);
            Assert.NotEmpty(tables.Skill_Parameter_Json.DataList);
            Assert.NotEmpty(tables.Hero_Parameter_Json.DataList);
            Assert.NotEmpty(tables.TranslateTerm_Json.DataList);
            Assert.NotEmpty(tables.LevelWave_Json.DataList);
            Assert.NotEmpty(tables.Dialog_Json.DataList);
            Assert.Equal("English", tables.TranslateTerm_Json.DataList[0].En);
        }

        [Fact]
        public void A_row_with_a_missing_or_mistyped_field_stops_the_load()
        {
            Fresh.Run(BadRows, Fresh.NewDataFolder());
        }

        static void BadRows()
        {
            Play.Start();
            string hero = UnityEngine.Resources.Load<UnityEngine.TextAsset>("Json/LubanGenerate/hero_parameter_json").text;
            var rows = Newtonsoft.Json.Linq.JArray.Parse(hero);
            // Each bad copy is cloned from the parsed rows, so neither change leaks into the
            // other: "one" replaces the first row's id, and the other copy loses its name field.
            var mistyped = (Newtonsoft.Json.Linq.JArray)rows.DeepClone();
            mistyped[0]["id"] = "one";
            var missing = (Newtonsoft.Json.Linq.JArray)rows.DeepClone();
            ((Newtonsoft.Json.Linq.JObject)missing[0]).Remove("name");
            foreach (var bad in new[] { mistyped, missing })
            {
                // Only the hero table is swapped for the bad copy, and every other name still
                // loads from the resources. foreach gives each pass its own bad, so the lambda
                // sees the current copy.
                Func<string, SimpleJSON.JSONNode> loader = name => name == "hero_parameter_json"
                    ? SimpleJSON.JSON.Parse(bad.ToString())
                    : Loader.ResourceLoadLubanJson(name);
                // Building the tables must throw SerializationException for each bad copy.
                Assert.Throws<SerializationException>(() => new cfg.Tables(loader));
            }
        }
    }
}
