/*
 * Groups ChildWaveData beans under an integer Index, building each child through
 * ChildWaveData.DeserializeChildWaveData. Resolve and TranslateText forward to every child in list
 * order and touch nothing else, since Index is plain data.
 */
namespace cfg.parameter
{
/// <summary>
/// ParentWaveData 表
/// </summary>
public sealed class ParentWaveData : Bright.Config.BeanBase 
{
    /// <summary>
    /// Index must be a JSON number and ChildWave an array of objects. Any other kind throws
    /// SerializationException before the bean exists, and an empty array yields an empty list.
    /// </summary>
    public ParentWaveData(SimpleJSON.JSONNode _json)
    {
        { if(!_json["Index"].IsNumber) { throw new Bright.Serialization.SerializationException(); } Index = (int)_json["Index"]; }
        { var __json0 = _json["ChildWave"]; if(!__json0.IsArray) { throw new Bright.Serialization.SerializationException(); } ChildWave = new System.Collections.Generic.List<parameter.ChildWaveData>(__json0.Count); foreach(SimpleJSON.JSONNode __e0 in __json0.Children) { parameter.ChildWaveData __v0;  { if(!__e0.IsObject) { throw new Bright.Serialization.SerializationException(); } __v0 = parameter.ChildWaveData.DeserializeChildWaveData(__e0); }  ChildWave.Add(__v0); }   }
    }

    /// <summary>
    /// Keeps the caller's list reference, so later changes to that list show through ChildWave.
    /// </summary>
    public ParentWaveData(int Index, System.Collections.Generic.List<parameter.ChildWaveData> ChildWave )
    {
        this.Index = Index;
        this.ChildWave = ChildWave;
    }

    public static ParentWaveData DeserializeParentWaveData(SimpleJSON.JSONNode _json)
    {
        return new parameter.ParentWaveData(_json);
    }

    public int Index { get; private set; }
    public System.Collections.Generic.List<parameter.ChildWaveData> ChildWave { get; private set; }

    public const int __ID__ = -1152958958;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// ChildWave must be non-null here; null entries are skipped.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in ChildWave) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in ChildWave) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "ChildWave:" + Bright.Common.StringUtil.CollectionToString(ChildWave) + ","
        + "}";
    }
}
}
