/*
 * Deserializes one path entry: a string PathId and a PathWave list built by deserializing each
 * element of a JSON array of objects as ParentWaveData. It then forwards Resolve and TranslateText
 * to those nested waves.
 */
namespace cfg.parameter
{
public sealed class EachPathData :  Bright.Config.BeanBase 
{
    /// <summary>
    /// PathWave must be a JSON array and every element a JSON object; an empty array gives an empty
    /// list, and any non-object element throws SerializationException.
    /// </summary>
    public EachPathData(SimpleJSON.JSONNode _json) 
    {
        if(!_json["PathId"].IsString) { throw new Bright.Serialization.SerializationException(); }  PathId = _json["PathId"]; 
        {if(!_json["PathWave"].IsArray) { throw new Bright.Serialization.SerializationException(); } PathWave = new System.Collections.Generic.List<ParentWaveData>(_json["PathWave"].Count); foreach(SimpleJSON.JSONNode __e in _json["PathWave"].Children) { ParentWaveData __v; if(!__e.IsObject) { throw new Bright.Serialization.SerializationException(); }  __v = ParentWaveData.DeserializeParentWaveData(__e);PathWave.Add(__v); }   }
    }

    public EachPathData(string PathId, System.Collections.Generic.List<ParentWaveData> PathWave )
    {
        this.PathId = PathId;
        this.PathWave = PathWave;
    }

    public static EachPathData DeserializeEachPathData(SimpleJSON.JSONNode _json)
    {
        return new cfg.parameter.EachPathData(_json);
    }

    public string PathId { get; }
    public System.Collections.Generic.List<cfg.parameter.ParentWaveData> PathWave { get; }
   
    /// <summary>
    /// The null-conditional call skips null entries, such as those a list passed to the second
    /// constructor may contain.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in PathWave) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in PathWave) { _e?.TranslateText(translator); }
    }

    public const int __ID__ = -766170923;
    public override int GetTypeId() => __ID__;

    public override string ToString()
    {
        return "{ "
        + "PathId:" + PathId + ","
        + "PathWave:" + Bright.Common.StringUtil.CollectionToString(PathWave) + ","
        + "}";
    }
}
}
