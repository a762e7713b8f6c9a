/*
 * Deserializes one child wave entry: timing numbers, a formation enum, an offset and a list of
 * strings, each checked for its JSON type before being stored. The properties are getter-only, but
 * EnemyList is a List, so anyone holding that reference can still change its contents.
 */
namespace cfg.parameter
{
public sealed class ChildWaveData :  Bright.Config.BeanBase 
{
    /// <summary>
    /// EnemyList must be a JSON array whose every element is a string. An empty array gives an
    /// empty list, and a single non-string element rejects the whole entry with
    /// SerializationException.
    /// </summary>
    public ChildWaveData(SimpleJSON.JSONNode _json) 
    {
        if(!_json["StartTime"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  StartTime = _json["StartTime"]; 
        if(!_json["RepeatTimes"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  RepeatTimes = _json["RepeatTimes"]; 
        if(!_json["Interval"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Interval = _json["Interval"]; 
        // The enum cast accepts any integer: 7 becomes FormationType 7 even if no member has that
        // value, because no membership check is made.
        if(!_json["FormationType"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  FormationType = (cfg.item.FormationType)_json["FormationType"].AsInt; 
        if(!_json["Offset"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Offset = _json["Offset"]; 
        {if(!_json["EnemyList"].IsArray) { throw new Bright.Serialization.SerializationException(); } EnemyList = new System.Collections.Generic.List<string>(_json["EnemyList"].Count); foreach(SimpleJSON.JSONNode __e in _json["EnemyList"].Children) { string __v; if(!__e.IsString) { throw new Bright.Serialization.SerializationException(); }  __v = __e;EnemyList.Add(__v); }   }
    }

    /// <summary>
    /// Stores the given list reference as is, so later changes to that list show through EnemyList.
    /// </summary>
    public ChildWaveData(float StartTime, int RepeatTimes, float Interval, cfg.item.FormationType FormationType, float Offset, System.Collections.Generic.List<string> EnemyList )
    {
        this.StartTime = StartTime;
        this.RepeatTimes = RepeatTimes;
        this.Interval = Interval;
        this.FormationType = FormationType;
        this.Offset = Offset;
        this.EnemyList = EnemyList;
    }

    public static ChildWaveData DeserializeChildWaveData(SimpleJSON.JSONNode _json)
    {
        return new cfg.parameter.ChildWaveData(_json);
    }

    public float StartTime { get; }
    public int RepeatTimes { get; }
    public float Interval { get; }
    public cfg.item.FormationType FormationType { get; }
    public float Offset { get; }
    public System.Collections.Generic.List<string> EnemyList { get; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public const int __ID__ = -758820390;
    public override int GetTypeId() => __ID__;

    public override string ToString()
    {
        return "{ "
        + "StartTime:" + StartTime + ","
        + "RepeatTimes:" + RepeatTimes + ","
        + "Interval:" + Interval + ","
        + "FormationType:" + FormationType + ","
        + "Offset:" + Offset + ","
        + "EnemyList:" + Bright.Common.StringUtil.CollectionToString(EnemyList) + ","
        + "}";
    }
}
}
