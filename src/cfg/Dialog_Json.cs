namespace cfg
{
/// <summary>
/// Dialogue line table keyed by the line's Key string. Each Key must be unique, since Add throws on
/// a repeat.
/// </summary>
public sealed class Dialog_Json
{
    private readonly System.Collections.Generic.Dictionary<string, cfg.dialog.Dialog_Term> _dataMap;
    private readonly System.Collections.Generic.List<cfg.dialog.Dialog_Term> _dataList;
    
    public Dialog_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, cfg.dialog.Dialog_Term>();
        _dataList = new System.Collections.Generic.List<cfg.dialog.Dialog_Term>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.dialog.Dialog_Term.DeserializeDialog_Term(_row_);
            _dataList.Add(_v_);
            // Keyed by Key, not Id, because dialogue lines carry no numeric id.
            _dataMap.Add(_v_.Key, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<string, cfg.dialog.Dialog_Term> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.dialog.Dialog_Term> DataList => _dataList;

    public cfg.dialog.Dialog_Term GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.dialog.Dialog_Term Get(string key) => _dataMap[key];
    public cfg.dialog.Dialog_Term this[string key] => _dataMap[key];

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
