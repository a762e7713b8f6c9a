/*
 * Deserializes attack-related values from one JSON object: attack bounds, target count, timing and
 * range numbers, three boolean flags, critical values and a Tag enum. Each of the thirteen fields
 * is checked for its JSON type in declaration order, and the first mismatch throws
 * SerializationException. No range or ordering is checked between fields, so a minAtk above maxAtk
 * or a negative range is stored as given.
 */
namespace cfg.parameter
{
public sealed class DamagerParameter :  Bright.Config.BeanBase 
{
    public DamagerParameter(SimpleJSON.JSONNode _json) 
    {
        // minAtk, maxAtk, maxTarget and criticalDamage go into int properties, while the speed,
        // interval, range and rate fields are floats; all of them pass the same IsNumber check.
        if(!_json["minAtk"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  MinAtk = _json["minAtk"]; 
        if(!_json["maxAtk"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  MaxAtk = _json["maxAtk"]; 
        if(!_json["maxTarget"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  MaxTarget = _json["maxTarget"]; 
        if(!_json["atkSpeed"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  AtkSpeed = _json["atkSpeed"]; 
        if(!_json["atkInterval"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  AtkInterval = _json["atkInterval"]; 
        if(!_json["atkRange"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  AtkRange = _json["atkRange"]; 
        // The three flags require JSON booleans; 0 or 1 fails IsBoolean and throws.
        if(!_json["isMagic"].IsBoolean) { throw new Bright.Serialization.SerializationException(); }  IsMagic = _json["isMagic"]; 
        if(!_json["isAtkFloat"].IsBoolean) { throw new Bright.Serialization.SerializationException(); }  IsAtkFloat = _json["isAtkFloat"]; 
        if(!_json["isAoe"].IsBoolean) { throw new Bright.Serialization.SerializationException(); }  IsAoe = _json["isAoe"]; 
        if(!_json["hitRange"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  HitRange = _json["hitRange"]; 
        if(!_json["criticalRate"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  CriticalRate = _json["criticalRate"]; 
        if(!_json["criticalDamage"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  CriticalDamage = _json["criticalDamage"]; 
        // Tag is an unchecked enum cast of the integer value, so a number with no matching Tag
        // member is kept as that raw value.
        if(!_json["Tag"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Tag = (cfg.item.Tag)_json["Tag"].AsInt; 
    }

    /// <summary>
    /// Builds an instance directly without any JSON checks; the parameters map one-to-one onto the
    /// properties in the same order.
    /// </summary>
    public DamagerParameter(int minAtk, int maxAtk, int maxTarget, float atkSpeed, float atkInterval, float atkRange, bool isMagic, bool isAtkFloat, bool isAoe, float hitRange, float criticalRate, int criticalDamage, cfg.item.Tag Tag )
    {
        this.MinAtk = minAtk;
        this.MaxAtk = maxAtk;
        this.MaxTarget = maxTarget;
        this.AtkSpeed = atkSpeed;
        this.AtkInterval = atkInterval;
        this.AtkRange = atkRange;
        this.IsMagic = isMagic;
        this.IsAtkFloat = isAtkFloat;
        this.IsAoe = isAoe;
        this.HitRange = hitRange;
        this.CriticalRate = criticalRate;
        this.CriticalDamage = criticalDamage;
        this.Tag = Tag;
    }

    public static DamagerParameter DeserializeDamagerParameter(SimpleJSON.JSONNode _json)
    {
        return new cfg.parameter.DamagerParameter(_json);
    }

    public int MinAtk { get; }
    public int MaxAtk { get; }
    public int MaxTarget { get; }
    public float AtkSpeed { get; }
    public float AtkInterval { get; }
    public float AtkRange { get; }
    public bool IsMagic { get; }
    public bool IsAtkFloat { get; }
    public bool IsAoe { get; }
    public float HitRange { get; }
    public float CriticalRate { get; }
    public int CriticalDamage { get; }
    public cfg.item.Tag Tag { get; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public const int __ID__ = -1467900981;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Lists all thirteen properties with a trailing comma, for example starting "{
    /// MinAtk:10,MaxAtk:20," and ending ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "MinAtk:" + MinAtk + ","
        + "MaxAtk:" + MaxAtk + ","
        + "MaxTarget:" + MaxTarget + ","
        + "AtkSpeed:" + AtkSpeed + ","
        + "AtkInterval:" + AtkInterval + ","
        + "AtkRange:" + AtkRange + ","
        + "IsMagic:" + IsMagic + ","
        + "IsAtkFloat:" + IsAtkFloat + ","
        + "IsAoe:" + IsAoe + ","
        + "HitRange:" + HitRange + ","
        + "CriticalRate:" + CriticalRate + ","
        + "CriticalDamage:" + CriticalDamage + ","
        + "Tag:" + Tag + ","
        + "}";
    }
}
}
