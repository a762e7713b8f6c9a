/*
 * Loads buff parameter rows from a JSON node and offers them two ways: DataList keeps the order of
 * the node's children, and DataMap finds each row by its Id. Resolve and TranslateText walk the
 * list and hand the table registry or the translator to each row.
 */
namespace cfg
{
/// <summary>
/// Buff rows keyed by integer Id, with the same load, duplicate and lookup rules as the other
/// tables.
/// </summary>
public sealed class Buff_Parameter_Json
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.parameter.Buff_Parameter> _dataMap;
    private readonly System.Collections.Generic.List<cfg.parameter.Buff_Parameter> _dataList;
    
    public Buff_Parameter_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.parameter.Buff_Parameter>();
        _dataList = new System.Collections.Generic.List<cfg.parameter.Buff_Parameter>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.parameter.Buff_Parameter.DeserializeBuff_Parameter(_row_);
            _dataList.Add(_v_);
            // Dictionary.Add throws ArgumentException on a repeated Id, so the load ends with the
            // repeated row already in the list.
            _dataMap.Add(_v_.Id, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.parameter.Buff_Parameter> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.parameter.Buff_Parameter> DataList => _dataList;

    /// <summary>
    /// For an unknown Id, GetOrDefault gives null, while Get and the indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public cfg.parameter.Buff_Parameter GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.parameter.Buff_Parameter Get(int key) => _dataMap[key];
    public cfg.parameter.Buff_Parameter this[int key] => _dataMap[key];

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
