/*
 * Holds one dialog line read from JSON: a key, a speaker, a cfg.item.Look value and a
 * Translate_Term content bean built through that type's own Deserialize factory. Resolve and
 * TranslateText only forward to Content, so they never touch the two strings or Look.
 */
namespace cfg.dialog
{
/// <summary>
/// Diaolog 表
/// </summary>
public sealed class Dialog_Term : Bright.Config.BeanBase 
{
    /// <summary>
    /// Fields are checked in order, and the first whose JSON kind is wrong throws
    /// SerializationException. Look accepts any number, because AsInt is cast straight to the enum.
    /// </summary>
    public Dialog_Term(SimpleJSON.JSONNode _json)
    {
        { if(!_json["Key"].IsString) { throw new Bright.Serialization.SerializationException(); } Key = (string)_json["Key"]; }
        { if(!_json["Speaker"].IsString) { throw new Bright.Serialization.SerializationException(); }  Speaker = (string)_json["Speaker"]; }
        { if(!_json["Look"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Look = (cfg.item.Look)_json["Look"].AsInt; }
        { if(!_json["Content"].IsObject) { throw new Bright.Serialization.SerializationException(); }  Content = cfg.translate.Translate_Term.DeserializeTranslate_Term(_json["Content"]); }
    }

    public Dialog_Term(string Key, string Speaker, cfg.item.Look Look, cfg.translate.Translate_Term Content )
    {
        this.Key = Key;
        this.Speaker = Speaker;
        this.Look = Look;
        this.Content = Content;
    }

    public static Dialog_Term DeserializeDialog_Term(SimpleJSON.JSONNode _json)
    {
        return new dialog.Dialog_Term(_json);
    }

    public string Key { get; private set; }
    public string Speaker { get; private set; }
    public cfg.item.Look Look { get; private set; }
    public cfg.translate.Translate_Term Content { get; private set; }

    public const int __ID__ = -334417571;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        this.Content?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        this.Content?.TranslateText(translator);
    }

    /// <summary>
    /// Produces text like { Key:k1,Speaker:s,Look:...,Content:...,}, with a comma after the last
    /// field before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Key:" + Key + ","
        + "Speaker:" + Speaker + ","
        + "Look:" + Look + ","
        + "Content:" + Content + ","
        + "}";
    }
}
}
