/*
 * Deserializes one translation term: a key, a description and six further string columns named cn,
 * en, ru, sp, ja and tw. TranslateTerm_Json files terms by Key, so Key must be unique across the
 * loaded terms.
 */
namespace cfg.translate
{
public sealed class Translate_Term :  Bright.Config.BeanBase 
{
    /// <summary>
    /// All eight fields must be JSON strings; a JSON null or a number in any column, for instance
    /// "en": 5, throws SerializationException rather than storing an empty or converted value.
    /// </summary>
    public Translate_Term(SimpleJSON.JSONNode _json) 
    {
        if(!_json["key"].IsString) { throw new Bright.Serialization.SerializationException(); }  Key = _json["key"]; 
        if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = _json["desc"]; 
        if(!_json["cn"].IsString) { throw new Bright.Serialization.SerializationException(); }  Cn = _json["cn"]; 
        if(!_json["en"].IsString) { throw new Bright.Serialization.SerializationException(); }  En = _json["en"]; 
        if(!_json["ru"].IsString) { throw new Bright.Serialization.SerializationException(); }  Ru = _json["ru"]; 
        if(!_json["sp"].IsString) { throw new Bright.Serialization.SerializationException(); }  Sp = _json["sp"]; 
        if(!_json["ja"].IsString) { throw new Bright.Serialization.SerializationException(); }  Ja = _json["ja"]; 
        if(!_json["tw"].IsString) { throw new Bright.Serialization.SerializationException(); }  Tw = _json["tw"]; 
    }

    public Translate_Term(string key, string desc, string cn, string en, string ru, string sp, string ja, string tw )
    {
        this.Key = key;
        this.Desc = desc;
        this.Cn = cn;
        this.En = en;
        this.Ru = ru;
        this.Sp = sp;
        this.Ja = ja;
        this.Tw = tw;
    }

    public static Translate_Term DeserializeTranslate_Term(SimpleJSON.JSONNode _json)
    {
        return new cfg.translate.Translate_Term(_json);
    }

    public string Key { get; }
    public string Desc { get; }
    public string Cn { get; }
    public string En { get; }
    public string Ru { get; }
    public string Sp { get; }
    public string Ja { get; }
    public string Tw { get; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The body is empty, so TranslateTerm_Json.TranslateText passes over these terms without
    /// changing them.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public const int __ID__ = 586059165;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Output has the form "{ Key:k,Desc:d,Cn:...,Tw:t,}", with all eight fields in declaration
    /// order and a trailing comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Key:" + Key + ","
        + "Desc:" + Desc + ","
        + "Cn:" + Cn + ","
        + "En:" + En + ","
        + "Ru:" + Ru + ","
        + "Sp:" + Sp + ","
        + "Ja:" + Ja + ","
        + "Tw:" + Tw + ","
        + "}";
    }
}
}
