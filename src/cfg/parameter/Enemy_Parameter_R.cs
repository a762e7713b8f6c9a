/*
 * Holds one enemy row parsed from JSON: identity text, an interrupt flag, core HP loss, a coin
 * reward, lists of skill and buff ids, and three nested parameter beans built through their own
 * Deserialize factories. Construction either completes with every field set or throws. The setters
 * are private, so values stay fixed afterwards, though the lists remain mutable List<int>
 * instances. Resolve and TranslateText walk only the three nested beans, in the same order:
 * damager, damageable, moveable.
 */
namespace cfg.parameter
{
///<summary>
/// Enemy_Parameter 表
/// 导出自Enemy_Parameter.xlsx
///</summary>
public sealed class Enemy_Parameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// Each field is type-checked before it is read, and the first mismatch throws
    /// SerializationException, so a row with "stopable":1 fails because a number is not a JSON
    /// boolean. skills and buffs must be arrays whose every element is a number. Each list is
    /// pre-sized from Count, and an empty array gives an empty list, not null.
    /// </summary>
    public Enemy_Parameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["id"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Id = (int)_json["id"]; }
        { if(!_json["name"].IsString) { throw new Bright.Serialization.SerializationException(); }  Name = (string)_json["name"]; }
        { if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = (string)_json["desc"]; }
        { if(!_json["stopable"].IsBoolean) { throw new Bright.Serialization.SerializationException(); }  Stopable = (bool)_json["stopable"]; }
        { if(!_json["lossCoreHp"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  LossCoreHp = (int)_json["lossCoreHp"]; }
        { if(!_json["deadCoin"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  DeadCoin = (int)_json["deadCoin"]; }
        { var __json0 = _json["skills"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); }  Skills = new System.Collections.Generic.List<int>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { int __v0;  { if(!__e0.IsNumber) { throw new Bright.Serialization.SerializationException(); }  __v0 = (int)__e0; }  Skills.Add(__v0); }   }
        { var __json0 = _json["buffs"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); }  Buffs = new System.Collections.Generic.List<int>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { int __v0;  { if(!__e0.IsNumber) { throw new Bright.Serialization.SerializationException(); }  __v0 = (int)__e0; }  Buffs.Add(__v0); }   }
        { if(!_json["damagerParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  DamagerParameter = cfg.parameter.DamagerParameter.DeserializeDamagerParameter(_json["damagerParameter"]); }
        { if(!_json["damageableParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  DamageableParameter = cfg.parameter.DamageableParameter.DeserializeDamageableParameter(_json["damageableParameter"]); }
        { if(!_json["moveableParameter"].IsObject) { throw new Bright.Serialization.SerializationException(); }  MoveableParameter = cfg.parameter.MoveableParameter.DeserializeMoveableParameter(_json["moveableParameter"]); }
    }

    /// <summary>
    /// Stores its arguments as given, without validation, so the lists stay shared with the caller
    /// and the nested beans may be null; Resolve and TranslateText skip null beans through ?.
    /// </summary>
    public Enemy_Parameter(int id, string name, string desc, bool stopable, int lossCoreHp, int deadCoin, System.Collections.Generic.List<int> skills, System.Collections.Generic.List<int> buffs, cfg.parameter.DamagerParameter damagerParameter, cfg.parameter.DamageableParameter damageableParameter, cfg.parameter.MoveableParameter moveableParameter )
    {
        this.Id = id;
        this.Name = name;
        this.Desc = desc;
        this.Stopable = stopable;
        this.LossCoreHp = lossCoreHp;
        this.DeadCoin = deadCoin;
        this.Skills = skills;
        this.Buffs = buffs;
        this.DamagerParameter = damagerParameter;
        this.DamageableParameter = damageableParameter;
        this.MoveableParameter = moveableParameter;
    }

    /// <summary>
    /// Forwards to the JSON constructor, so it throws the same SerializationException on a
    /// malformed row.
    /// </summary>
    public static Enemy_Parameter DeserializeEnemy_Parameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.Enemy_Parameter(_json);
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
    /// 可以被中断
    /// </summary>
    public bool Stopable { get; private set; }
    /// <summary>
    /// 导致玩家掉血
    /// </summary>
    public int LossCoreHp { get; private set; }
    /// <summary>
    /// 死亡时可获得雪币
    /// </summary>
    public int DeadCoin { get; private set; }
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
    /// 被攻击物体数值集群
    /// </summary>
    public cfg.parameter.DamageableParameter DamageableParameter { get; private set; }
    /// <summary>
    /// 可移动物体数值集群
    /// </summary>
    public cfg.parameter.MoveableParameter MoveableParameter { get; private set; }

    /// <summary>
    /// Constant that GetTypeId returns; it differs from the __ID__ of Hero_Parameter,
    /// Soldier_Parameter and the other parameter beans.
    /// </summary>
    public const int __ID__ = -534664403;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Skills, Buffs and the plain fields need no resolving; only the nested beans receive the
    /// shared _tables map, in damager, damageable, moveable order.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        this.DamagerParameter?.Resolve(_tables);
        this.DamageableParameter?.Resolve(_tables);
        this.MoveableParameter?.Resolve(_tables);
    }

    /// <summary>
    /// Passes the same translator down to the nested beans; Name and Desc stay as they were read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        this.DamagerParameter?.TranslateText(translator);
        this.DamageableParameter?.TranslateText(translator);
        this.MoveableParameter?.TranslateText(translator);
    }

    /// <summary>
    /// Lists are rendered with Bright.Common.StringUtil.CollectionToString and nested beans with
    /// their own ToString. Every field, the last included, is followed by a comma before the
    /// closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "Stopable:" + Stopable + ","
        + "LossCoreHp:" + LossCoreHp + ","
        + "DeadCoin:" + DeadCoin + ","
        + "Skills:" + Bright.Common.StringUtil.CollectionToString(Skills) + ","
        + "Buffs:" + Bright.Common.StringUtil.CollectionToString(Buffs) + ","
        + "DamagerParameter:" + DamagerParameter + ","
        + "DamageableParameter:" + DamageableParameter + ","
        + "MoveableParameter:" + MoveableParameter + ","
        + "}";
    }
}
}
