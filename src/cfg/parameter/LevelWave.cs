/*
 * Holds a string-keyed wave layout: an Id plus an ordered list of EachPathData beans, each
 * deserialized through EachPathData.DeserializeEachPathData. Resolve and TranslateText visit that
 * list in order and forward to each element.
 */
namespace cfg.parameter
{
/// <summary>
/// LevelWave 表
/// </summary>
public sealed class LevelWave : Bright.Config.BeanBase 
{
    /// <summary>
    /// Id must be a JSON string, unlike the numeric ids of the parameter rows. Every LevelWaveData
    /// element must be an object, or construction throws. An empty array gives an empty list.
    /// </summary>
    public LevelWave(SimpleJSON.JSONNode _json)
    {
        { if(!_json["Id"].IsString) { throw new Bright.Serialization.SerializationException(); } Id = (string)_json["Id"]; }
        { var __json0 = _json["LevelWaveData"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); } LevelWaveData = new System.Collections.Generic.List<parameter.EachPathData>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { parameter.EachPathData __v0;  { if(!__e0.IsObject) { throw new Bright.Serialization.SerializationException(); } __v0 = parameter.EachPathData.DeserializeEachPathData(__e0); }  LevelWaveData.Add(__v0); }   }
    }

    public LevelWave(string Id, System.Collections.Generic.List<parameter.EachPathData> LevelWaveData )
    {
        this.Id = Id;
        this.LevelWaveData = LevelWaveData;
    }

    public static LevelWave DeserializeLevelWave(SimpleJSON.JSONNode _json)
    {
        return new parameter.LevelWave(_json);
    }

    public string Id { get; private set; }
    public System.Collections.Generic.List<parameter.EachPathData> LevelWaveData { get; private set; }

    public const int __ID__ = -1662867336;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Expects LevelWaveData to be non-null, which the JSON constructor guarantees; null elements
    /// are skipped by ?.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in LevelWaveData) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in LevelWaveData) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "LevelWaveData:" + Bright.Common.StringUtil.CollectionToString(LevelWaveData) + ","
        + "}";
    }
}
}
