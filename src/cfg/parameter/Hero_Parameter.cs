/*
 * Holds one hero row from JSON: an id, a name, a description, a float move cooldown and two nested
 * beans, DamagerParameter and PickableParameter. Each nested bean is built through its static
 * Deserialize factory, such as PickableParameter.DeserializePickableParameter. Unlike the enemy
 * and soldier rows, a hero carries no damageable or moveable part, so Resolve and TranslateText
 * reach only those two beans.
 */
namespace cfg.parameter
{
///<summary>
/// Hero_Parameter 表
/// 导出自HeroParameter.xlsx
///</summary>
public sealed class Hero_Parameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads fields in order and throws SerializationException at the first one with the wrong JSON
    /// kind. moveCd must be a number but may be fractional, e.g. 1.5, since it is stored as a
    /// float.
    /// </summary>
    public Hero_Parameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["id"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Id = (int)_json["id"]; }
        { if(!_json["name"].IsString) { throw new Bright.Serialization.SerializationException(); }  Name = (string)_json["name"]; }
        { if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = (string)_json["desc"]; }
        { if(!_json["moveCd"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  MoveCd = (float)_json["moveCd"]; }
        { if(!_json["damagerParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  DamagerParameter = cfg.parameter.DamagerParameter.DeserializeDamagerParameter(_json["damagerParameter"]); }
        { if(!_json["pickableParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  PickableParameter = cfg.parameter.PickableParameter.DeserializePickableParameter(_json["pickableParameter"]); }
    }

    /// <summary>
    /// Assigns its arguments unchecked; nested beans passed as null are later skipped by the ?.
    /// calls.
    /// </summary>
    public Hero_Parameter(int id, string name, string desc, float moveCd, cfg.parameter.DamagerParameter damagerParameter, cfg.parameter.PickableParameter pickableParameter )
    {
        this.Id = id;
        this.Name = name;
        this.Desc = desc;
        this.MoveCd = moveCd;
        this.DamagerParameter = damagerParameter;
        this.PickableParameter = pickableParameter;
    }

    public static Hero_Parameter DeserializeHero_Parameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.Hero_Parameter(_json);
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
    /// 行动cd
    /// </summary>
    public float MoveCd { get; private set; }
    /// <summary>
    /// 伤害性物体集群
    /// </summary>
    public cfg.parameter.DamagerParameter DamagerParameter { get; private set; }
    /// <summary>
    /// 可拾取物体数值集群
    /// </summary>
    public cfg.parameter.PickableParameter PickableParameter { get; private set; }

    public const int __ID__ = 2082911881;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The damager bean is resolved before the pickable bean; Id, Name, Desc and MoveCd hold no
    /// references to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        this.DamagerParameter?.Resolve(_tables);
        this.PickableParameter?.Resolve(_tables);
    }

    /// <summary>
    /// The translator goes only to the two nested beans; Name and Desc keep the text they were read
    /// with.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        this.DamagerParameter?.TranslateText(translator);
        this.PickableParameter?.TranslateText(translator);
    }

    /// <summary>
    /// Outputs text like { Id:1,Name:...,MoveCd:1.5,...,}, with nested beans printed by their own
    /// ToString and a comma after the last field.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "MoveCd:" + MoveCd + ","
        + "DamagerParameter:" + DamagerParameter + ","
        + "PickableParameter:" + PickableParameter + ","
        + "}";
    }
}
}
