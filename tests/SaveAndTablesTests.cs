using System;
using System.IO;
using Bright.Serialization;
using data;
using game;
using game.manager;
using Xunit;

namespace Tests
{
    /// <summary>The data layer (J2, J31): save slots through DataManager and the config tables.</summary>
    public class SaveAndTablesTests
    {
        [Fact]
        public void Slots_and_settings_saved_through_DataManager_are_read_back_after_a_new_start()
        {
            string folder = Fresh.NewDataFolder();
            Fresh.Run(WriteSlotsAndSettings, folder);
            foreach (string part in new[] { "Common/LocalSettingThing.json", "File_0/LocalUserSaveThing.json", "File_2/LocalUserSaveThing.json" })
                Assert.True(File.Exists(Path.Combine(folder, "GameLocalData", part)), part);
            Fresh.Run(ReadBack, folder);
        }

        static void WriteSlotsAndSettings()
        {
            Play.Start();
            Play.Type("wait 1\n");
            DataManager data = DataManager.Instance;
            data.SetFileIndex(0);
            LocalUserSaveThing.RunTimeAdd(12.5f);
            data.SaveAllData();
            data.SetFileIndex(2);
            LocalUserSaveThing.RunTimeAdd(7f);
            data.SaveAllData();
            LocalSettingThing.GetDataHandler().Data.musicVolume = 0.3f;
            LocalSettingThing.GetDataHandler().SaveData();
            // Deleting slot 2 resets that slot only; the shared settings are not in any slot.
            data.DeleteData(2);
        }

        static void ReadBack()
        {
            Play.Start();
            Play.Type("wait 1\n");
            DataManager data = DataManager.Instance;
            Assert.Equal(12.5, data.LocalUserSaveThingHandlerList[0].Data.runTime);
            Assert.Equal(0, data.LocalUserSaveThingHandlerList[1].Data.runTime);
            Assert.Equal(0, data.LocalUserSaveThingHandlerList[2].Data.runTime);
            Assert.Equal(0.3f, LocalSettingThing.GetDataHandler().Data.musicVolume);
        }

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
            var row = Newtonsoft.Json.Linq.JArray.Parse(hero);
            var mistyped = (Newtonsoft.Json.Linq.JArray)row.DeepClone();
            mistyped[0]["id"] = "one";
            var missing = (Newtonsoft.Json.Linq.JArray)row.DeepClone();
            ((Newtonsoft.Json.Linq.JObject)missing[0]).Remove("name");
            foreach (var bad in new[] { mistyped, missing })
            {
                Func<string, SimpleJSON.JSONNode> loader = name => name == "hero_parameter_json"
                    ? SimpleJSON.JSON.Parse(bad.ToString())
                    : Loader.ResourceLoadLubanJson(name);
                Assert.Throws<SerializationException>(() => new cfg.Tables(loader));
            }
        }
    }
}
