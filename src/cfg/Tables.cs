/*
 * Builds an in-memory set of configuration tables from JSON and gives keyed and ordered access to
 * their rows. Tables asks a caller-supplied loader for one JSON node per table name. It hands each
 * node to a table class whose constructor deserializes every child into a row and files that row
 * in both a list and a dictionary keyed by the row's key. After every table exists, Tables runs a
 * Resolve pass over all of them with a shared name-to-table dictionary. A separate TranslateText
 * call later passes a translator function down through each table to its rows.
 */
namespace cfg
{
/// <summary>
/// Holds hero parameter rows keyed by their integer Id; the other table classes below follow the
/// same pattern with their own row type and key.
/// </summary>
public sealed class Hero_Parameter_Json
{
    /// <summary>
    /// Both collections hold the same row objects: the map gives lookup by Id, and the list keeps
    /// the rows in the order the JSON children were read.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, cfg.parameter.Hero_Parameter> _dataMap;
    private readonly System.Collections.Generic.List<cfg.parameter.Hero_Parameter> _dataList;
    
    /// <summary>
    /// Reads each child of _json in turn, deserializes it, then adds it to the list before the map.
    /// A second row with an Id already seen makes Dictionary.Add throw ArgumentException, which
    /// aborts construction, so a half-filled table is never returned; rows with Ids 1, 2, 1 fail on
    /// the third. A node with no children gives an empty table, and a null node throws
    /// NullReferenceException at _json.Children.
    /// </summary>
    public Hero_Parameter_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.parameter.Hero_Parameter>();
        _dataList = new System.Collections.Generic.List<cfg.parameter.Hero_Parameter>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.parameter.Hero_Parameter.DeserializeHero_Parameter(_row_);
            _dataList.Add(_v_);
            _dataMap.Add(_v_.Id, _v_);
        }
    }

    /// <summary>
    /// These return the live collections, not copies; anything added to or removed from one through
    /// these getters is not mirrored in the other.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, cfg.parameter.Hero_Parameter> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.parameter.Hero_Parameter> DataList => _dataList;

    /// <summary>
    /// GetOrDefault returns null for an unknown key, while Get and the indexer throw
    /// KeyNotFoundException; with rows 1 and 2 loaded, GetOrDefault(3) is null and Get(3) throws.
    /// </summary>
    public cfg.parameter.Hero_Parameter GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.parameter.Hero_Parameter Get(int key) => _dataMap[key];
    public cfg.parameter.Hero_Parameter this[int key] => _dataMap[key];

    /// <summary>
    /// Tables calls this only after every table is constructed and registered, so a row's Resolve
    /// can look up any table by its registry name.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Hands the same translator to every row in list order; what happens to the text depends on
    /// each row type's own TranslateText.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Same structure as Hero_Parameter_Json, but rows are keyed by a string Id, so lookups use the
/// default case-sensitive ordinal comparison and "Wave1" and "wave1" are different keys.
/// </summary>
public sealed class LevelWave_Json
{
    private readonly System.Collections.Generic.Dictionary<string, cfg.parameter.LevelWave> _dataMap;
    private readonly System.Collections.Generic.List<cfg.parameter.LevelWave> _dataList;
    
    public LevelWave_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, cfg.parameter.LevelWave>();
        _dataList = new System.Collections.Generic.List<cfg.parameter.LevelWave>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.parameter.LevelWave.DeserializeLevelWave(_row_);
            _dataList.Add(_v_);
            _dataMap.Add(_v_.Id, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<string, cfg.parameter.LevelWave> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.parameter.LevelWave> DataList => _dataList;

    public cfg.parameter.LevelWave GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.parameter.LevelWave Get(string key) => _dataMap[key];
    public cfg.parameter.LevelWave this[string key] => _dataMap[key];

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

/// <summary>
/// Skill rows keyed by integer Id, built and looked up exactly like the hero rows.
/// </summary>
public sealed class Skill_Parameter_Json
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.parameter.Skill_Parameter> _dataMap;
    private readonly System.Collections.Generic.List<cfg.parameter.Skill_Parameter> _dataList;
    
    public Skill_Parameter_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.parameter.Skill_Parameter>();
        _dataList = new System.Collections.Generic.List<cfg.parameter.Skill_Parameter>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.parameter.Skill_Parameter.DeserializeSkill_Parameter(_row_);
            _dataList.Add(_v_);
            _dataMap.Add(_v_.Id, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.parameter.Skill_Parameter> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.parameter.Skill_Parameter> DataList => _dataList;

    public cfg.parameter.Skill_Parameter GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.parameter.Skill_Parameter Get(int key) => _dataMap[key];
    public cfg.parameter.Skill_Parameter this[int key] => _dataMap[key];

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

/// <summary>
/// Soldier rows keyed by integer Id; a duplicate Id in the source aborts construction as in the
/// other tables.
/// </summary>
public sealed class Soldier_Parameter_Json
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.parameter.Soldier_Parameter> _dataMap;
    private readonly System.Collections.Generic.List<cfg.parameter.Soldier_Parameter> _dataList;
    
    public Soldier_Parameter_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.parameter.Soldier_Parameter>();
        _dataList = new System.Collections.Generic.List<cfg.parameter.Soldier_Parameter>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.parameter.Soldier_Parameter.DeserializeSoldier_Parameter(_row_);
            _dataList.Add(_v_);
            _dataMap.Add(_v_.Id, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.parameter.Soldier_Parameter> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.parameter.Soldier_Parameter> DataList => _dataList;

    public cfg.parameter.Soldier_Parameter GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.parameter.Soldier_Parameter Get(int key) => _dataMap[key];
    public cfg.parameter.Soldier_Parameter this[int key] => _dataMap[key];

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

/// <summary>
/// Owns one instance of each table and is the entry point that loads, links and translates them
/// all.
/// </summary>
public sealed class Tables
{
    public Enemy_Parameter_Json Enemy_Parameter_Json { get; }
    public Soldier_Parameter_Json Soldier_Parameter_Json { get; }
    public Tower_Parameter_Json Tower_Parameter_Json { get; }
    public Buff_Parameter_Json Buff_Parameter_Json { get; }
    public Skill_Parameter_Json Skill_Parameter_Json { get; }
    public Hero_Parameter_Json Hero_Parameter_Json { get; }
    public TranslateTerm_Json TranslateTerm_Json { get; }
    public LevelWave_Json LevelWave_Json { get; }
    public Dialog_Json Dialog_Json { get; }
    
    /// <summary>
    /// The loader receives a lowercase file name such as "hero_parameter_json" and must return that
    /// table's JSON node. Each table is then registered under its type name, for example
    /// "Hero_Parameter_Json", and Resolve code must look tables up by that registry name, not by
    /// the file name. Any exception from the loader or a table constructor propagates, and no
    /// Tables instance is created.
    /// </summary>
    public Tables(System.Func<string, SimpleJSON.JSONNode> loader)
    {
        var tables = new System.Collections.Generic.Dictionary<string, object>();
        
        Enemy_Parameter_Json = new Enemy_Parameter_Json(loader("enemy_parameter_json"));
        tables.Add("Enemy_Parameter_Json", Enemy_Parameter_Json);
        Soldier_Parameter_Json = new Soldier_Parameter_Json(loader("soldier_parameter_json"));
        tables.Add("Soldier_Parameter_Json", Soldier_Parameter_Json);
        Tower_Parameter_Json = new Tower_Parameter_Json(loader("tower_parameter_json"));
        tables.Add("Tower_Parameter_Json", Tower_Parameter_Json);
        Buff_Parameter_Json = new Buff_Parameter_Json(loader("buff_parameter_json"));
        tables.Add("Buff_Parameter_Json", Buff_Parameter_Json);
        Skill_Parameter_Json = new Skill_Parameter_Json(loader("skill_parameter_json"));
        tables.Add("Skill_Parameter_Json", Skill_Parameter_Json);
        Hero_Parameter_Json = new Hero_Parameter_Json(loader("hero_parameter_json"));
        tables.Add("Hero_Parameter_Json", Hero_Parameter_Json);
        TranslateTerm_Json = new TranslateTerm_Json(loader("translateterm_json"));
        tables.Add("TranslateTerm_Json", TranslateTerm_Json);
        LevelWave_Json = new LevelWave_Json(loader("levelwave_json"));
        tables.Add("LevelWave_Json", LevelWave_Json);
        Dialog_Json = new Dialog_Json(loader("dialog_json"));
        tables.Add("Dialog_Json", Dialog_Json);
        
        // Resolve runs as a separate pass after all nine tables are registered, so a row can refer
        // to a table constructed later in the sequence. Resolving each table right after it is
        // built would leave the later tables absent from the registry at that moment.
        Enemy_Parameter_Json.Resolve(tables);
        Soldier_Parameter_Json.Resolve(tables);
        Tower_Parameter_Json.Resolve(tables);
        Buff_Parameter_Json.Resolve(tables);
        Skill_Parameter_Json.Resolve(tables);
        Hero_Parameter_Json.Resolve(tables);
        TranslateTerm_Json.Resolve(tables);
        LevelWave_Json.Resolve(tables);
        Dialog_Json.Resolve(tables);
    }

    /// <summary>
    /// The constructor does not call this; callers invoke it separately after construction to pass
    /// one translator through every table in the fixed order below.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        Enemy_Parameter_Json.TranslateText(translator);
        Soldier_Parameter_Json.TranslateText(translator);
        Tower_Parameter_Json.TranslateText(translator);
        Buff_Parameter_Json.TranslateText(translator);
        Skill_Parameter_Json.TranslateText(translator);
        Hero_Parameter_Json.TranslateText(translator);
        TranslateTerm_Json.TranslateText(translator);
        LevelWave_Json.TranslateText(translator);
        Dialog_Json.TranslateText(translator);
    }
}

/// <summary>
/// Tower rows keyed by integer Id, with the same list-plus-map layout and lookup rules as the hero
/// table.
/// </summary>
public sealed class Tower_Parameter_Json
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.parameter.Tower_Parameter> _dataMap;
    private readonly System.Collections.Generic.List<cfg.parameter.Tower_Parameter> _dataList;
    
    public Tower_Parameter_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.parameter.Tower_Parameter>();
        _dataList = new System.Collections.Generic.List<cfg.parameter.Tower_Parameter>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.parameter.Tower_Parameter.DeserializeTower_Parameter(_row_);
            _dataList.Add(_v_);
            _dataMap.Add(_v_.Id, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.parameter.Tower_Parameter> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.parameter.Tower_Parameter> DataList => _dataList;

    public cfg.parameter.Tower_Parameter GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.parameter.Tower_Parameter Get(int key) => _dataMap[key];
    public cfg.parameter.Tower_Parameter this[int key] => _dataMap[key];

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

/// <summary>
/// Translation terms keyed by their string Key rather than an Id; each Key must be unique in the
/// source JSON or construction throws.
/// </summary>
public sealed class TranslateTerm_Json
{
    private readonly System.Collections.Generic.Dictionary<string, cfg.translate.Translate_Term> _dataMap;
    private readonly System.Collections.Generic.List<cfg.translate.Translate_Term> _dataList;
    
    public TranslateTerm_Json(SimpleJSON.JSONNode _json)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, cfg.translate.Translate_Term>();
        _dataList = new System.Collections.Generic.List<cfg.translate.Translate_Term>();
        
        foreach(SimpleJSON.JSONNode _row_ in _json.Children)
        {
            var _v_ = cfg.translate.Translate_Term.DeserializeTranslate_Term(_row_);
            _dataList.Add(_v_);
            // Two rows with the same key, for example both "ok", make this Add throw
            // ArgumentException.
            _dataMap.Add(_v_.Key, _v_);
        }
    }

    public System.Collections.Generic.Dictionary<string, cfg.translate.Translate_Term> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.translate.Translate_Term> DataList => _dataList;

    public cfg.translate.Translate_Term GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.translate.Translate_Term Get(string key) => _dataMap[key];
    public cfg.translate.Translate_Term this[string key] => _dataMap[key];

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
