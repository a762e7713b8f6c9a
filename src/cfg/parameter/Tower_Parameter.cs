/*
 * Holds one tower row from JSON: an id, a name, a description, a price, a skill price, a level,
 * string ids of next levels, skill and buff id lists, damager and pickable nested beans, and three
 * integer levels for attack, attack speed and range. Construction reads the fourteen fields in a
 * fixed order and throws at the first malformed one, so a tower either has every field set or is
 * never built. Resolve and TranslateText reach only the two nested beans; the lists and plain
 * numbers are left as read.
 */
namespace cfg.parameter
{
///<summary>
/// Tower_Parameter 表
/// 导出自工作簿 2022年12月28日.xlsx
///</summary>
public sealed class Tower_Parameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// next_Level_Id must be an array of strings, while skills and buffs must be arrays of numbers.
    /// An entry like 2 in next_Level_Id, or "2" in skills, therefore throws SerializationException.
    /// Empty arrays yield empty lists. Each JSON key is looked up by its exact literal name, so the
    /// mixed styles (next_Level_Id, AtkLevel, size fields in nested beans) must match the data
    /// exactly.
    /// </summary>
    public Tower_Parameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["id"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Id = (int)_json["id"]; }
        { if(!_json["name"].IsString) { throw new Bright.Serialization.SerializationException(); }  Name = (string)_json["name"]; }
        { if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = (string)_json["desc"]; }
        { if(!_json["price"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Price = (int)_json["price"]; }
        { if(!_json["skillPrice"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  SkillPrice = (int)_json["skillPrice"]; }
        { if(!_json["level"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Level = (int)_json["level"]; }
        { var __json0 = _json["next_Level_Id"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); }  NextLevelId = new System.Collections.Generic.List<string>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { string __v0;  { if(!__e0.IsString) { throw new Bright.Serialization.SerializationException(); }  __v0 = (string)__e0; }  NextLevelId.Add(__v0); }   }
        { var __json0 = _json["skills"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); }  Skills = new System.Collections.Generic.List<int>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { int __v0;  { if(!__e0.IsNumber) { throw new Bright.Serialization.SerializationException(); }  __v0 = (int)__e0; }  Skills.Add(__v0); }   }
        { var __json0 = _json["buffs"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); }  Buffs = new System.Collections.Generic.List<int>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { int __v0;  { if(!__e0.IsNumber) { throw new Bright.Serialization.SerializationException(); }  __v0 = (int)__e0; }  Buffs.Add(__v0); }   }
        { if(!_json["damagerParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  DamagerParameter = cfg.parameter.DamagerParameter.DeserializeDamagerParameter(_json["damagerParameter"]); }
        { if(!_json["pickableParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  PickableParameter = cfg.parameter.PickableParameter.DeserializePickableParameter(_json["pickableParameter"]); }
        { if(!_json["AtkLevel"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  AtkLevel = (int)_json["AtkLevel"]; }
        { if(!_json["AtkSpeedLevel"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  AtkSpeedLevel = (int)_json["AtkSpeedLevel"]; }
        { if(!_json["RangeLevel"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  RangeLevel = (int)_json["RangeLevel"]; }
    }

    /// <summary>
    /// Stores all fourteen arguments unchecked. The three lists keep the caller's references, so
    /// editing them later changes this tower's NextLevelId, Skills or Buffs. The nested beans may
    /// be null; the ?. calls below skip null ones.
    /// </summary>
    public Tower_Parameter(int id, string name, string desc, int price, int skillPrice, int level, System.Collections.Generic.List<string> next_Level_Id, System.Collections.Generic.List<int> skills, System.Collections.Generic.List<int> buffs, cfg.parameter.DamagerParameter damagerParameter, cfg.parameter.PickableParameter pickableParameter, int AtkLevel, int AtkSpeedLevel, int RangeLevel )
    {
        this.Id = id;
        this.Name = name;
        this.Desc = desc;
        this.Price = price;
        this.SkillPrice = skillPrice;
        this.Level = level;
        this.NextLevelId = next_Level_Id;
        this.Skills = skills;
        this.Buffs = buffs;
        this.DamagerParameter = damagerParameter;
        this.PickableParameter = pickableParameter;
        // AtkLevel, AtkSpeedLevel and RangeLevel are plain integers, and nothing here limits them
        // to a range.
        this.AtkLevel = AtkLevel;
        this.AtkSpeedLevel = AtkSpeedLevel;
        this.RangeLevel = RangeLevel;
    }

    /// <summary>
    /// Forwards to the JSON constructor, with the same exceptions on malformed input.
    /// </summary>
    public static Tower_Parameter DeserializeTower_Parameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.Tower_Parameter(_json);
    }

    /// <summary>
    /// 标识*
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 药剂价格
    /// </summary>
    public int SkillPrice { get; private set; }
    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 下一级
    /// </summary>
    public System.Collections.Generic.List<string> NextLevelId { get; private set; }
    /// <summary>
    /// 技能
    /// </summary>
    public System.Collections.Generic.List<int> Skills { get; private set; }
    /// <summary>
    /// buff
    /// </summary>
    public System.Collections.Generic.List<int> Buffs { get; private set; }
    /// <summary>
    /// 伤害性物体集群
    /// </summary>
    public cfg.parameter.DamagerParameter DamagerParameter { get; private set; }
    /// <summary>
    /// 可拾取物体数值集群
    /// </summary>
    public cfg.parameter.PickableParameter PickableParameter { get; private set; }
    /// <summary>
    /// 攻击等级
    /// </summary>
    public int AtkLevel { get; private set; }
    /// <summary>
    /// 攻速等级
    /// </summary>
    public int AtkSpeedLevel { get; private set; }
    /// <summary>
    /// 攻击范围等级
    /// </summary>
    public int RangeLevel { get; private set; }

    /// <summary>
    /// Constant that GetTypeId reports for this bean type; it differs from the __ID__ of each other
    /// parameter bean.
    /// </summary>
    public const int __ID__ = 2067993966;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// NextLevelId holds plain strings and is not resolved here; only the damager bean, then the
    /// pickable bean, receives _tables, and each is skipped when null.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        this.DamagerParameter?.Resolve(_tables);
        this.PickableParameter?.Resolve(_tables);
    }

    /// <summary>
    /// Passes the translator to the same two nested beans; Name, Desc and NextLevelId are not
    /// translated.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        this.DamagerParameter?.TranslateText(translator);
        this.PickableParameter?.TranslateText(translator);
    }

    /// <summary>
    /// The three lists print through Bright.Common.StringUtil.CollectionToString and the nested
    /// beans through their own ToString. Fields appear in declaration order from Id to RangeLevel,
    /// each followed by a comma, so the output ends like ...,RangeLevel:2,}.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "Price:" + Price + ","
        + "SkillPrice:" + SkillPrice + ","
        + "Level:" + Level + ","
        + "NextLevelId:" + Bright.Common.StringUtil.CollectionToString(NextLevelId) + ","
        + "Skills:" + Bright.Common.StringUtil.CollectionToString(Skills) + ","
        + "Buffs:" + Bright.Common.StringUtil.CollectionToString(Buffs) + ","
        + "DamagerParameter:" + DamagerParameter + ","
        + "PickableParameter:" + PickableParameter + ","
        + "AtkLevel:" + AtkLevel + ","
        + "AtkSpeedLevel:" + AtkSpeedLevel + ","
        + "RangeLevel:" + RangeLevel + ","
        + "}";
    }
}
}
