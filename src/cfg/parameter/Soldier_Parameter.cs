/*
 * Holds one soldier row from JSON: an id, a name, a description and three nested beans for dealing
 * damage, taking damage and moving, each built through its static Deserialize factory. It has the
 * same nested shape as Enemy_Parameter but none of that row's flag, reward or id lists. Resolve
 * and TranslateText forward to the same three beans in the same order.
 */
namespace cfg.parameter
{
///<summary>
/// Soldier_Parameter 表
/// 导出自Soldier_Parameter.xlsx
///</summary>
public sealed class Soldier_Parameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// Stops at the first field whose JSON kind is wrong and throws SerializationException. The
    /// three nested values must be JSON objects, and MoveableParameter then also requires a numeric
    /// speed.
    /// </summary>
    public Soldier_Parameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["id"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Id = (int)_json["id"]; }
        { if(!_json["name"].IsString) { throw new Bright.Serialization.SerializationException(); }  Name = (string)_json["name"]; }
        { if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = (string)_json["desc"]; }
        { if(!_json["damagerParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  DamagerParameter = cfg.parameter.DamagerParameter.DeserializeDamagerParameter(_json["damagerParameter"]); }
        { if(!_json["damageableParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  DamageableParameter = cfg.parameter.DamageableParameter.DeserializeDamageableParameter(_json["damageableParameter"]); }
        { if(!_json["moveableParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  MoveableParameter = cfg.parameter.MoveableParameter.DeserializeMoveableParameter(_json["moveableParameter"]); }
    }

    /// <summary>
    /// Takes the nested beans as given; any that are null are skipped by the ?. forwarding below.
    /// </summary>
    public Soldier_Parameter(int id, string name, string desc, cfg.parameter.DamagerParameter damagerParameter, cfg.parameter.DamageableParameter damageableParameter, cfg.parameter.MoveableParameter moveableParameter )
    {
        this.Id = id;
        this.Name = name;
        this.Desc = desc;
        this.DamagerParameter = damagerParameter;
        this.DamageableParameter = damageableParameter;
        this.MoveableParameter = moveableParameter;
    }

    /// <summary>
    /// Forwards to the JSON constructor, so it throws on the same malformed input.
    /// </summary>
    public static Soldier_Parameter DeserializeSoldier_Parameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.Soldier_Parameter(_json);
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
    /// 伤害性物体集群
    /// </summary>
    public cfg.parameter.DamagerParameter DamagerParameter { get; private set; }
    /// <summary>
    /// 被攻击物体数值集群
    /// </summary>
    public cfg.parameter.DamageableParameter DamageableParameter { get; private set; }
    /// <summary>
    /// 可移动物体数值集群
    /// </summary>
    public cfg.parameter.MoveableParameter MoveableParameter { get; private set; }

    public const int __ID__ = -1586744857;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The order is damager, damageable, moveable, and each nested bean receives the same _tables
    /// map.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        this.DamagerParameter?.Resolve(_tables);
        this.DamageableParameter?.Resolve(_tables);
        this.MoveableParameter?.Resolve(_tables);
    }

    /// <summary>
    /// Name and Desc are not passed to the translator; only the nested beans are.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        this.DamagerParameter?.TranslateText(translator);
        this.DamageableParameter?.TranslateText(translator);
        this.MoveableParameter?.TranslateText(translator);
    }

    /// <summary>
    /// Nested beans print through their own ToString, and each field is followed by a comma, the
    /// last one included.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "DamagerParameter:" + DamagerParameter + ","
        + "DamageableParameter:" + DamageableParameter + ","
        + "MoveableParameter:" + MoveableParameter + ","
        + "}";
    }
}
}
