/*
 * Deserializes one buff row from a JSON object with an integer id and string name and desc fields,
 * rejecting the row if any field is absent or of the wrong JSON type.
 */
namespace cfg.parameter
{
public sealed class Buff_Parameter :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Checks run in field order, so the first bad field throws SerializationException and later
    /// fields are not read.
    /// </summary>
    public Buff_Parameter(SimpleJSON.JSONNode _json) 
    {
        if(!_json["id"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Id = _json["id"]; 
        if(!_json["name"].IsString) { throw new Bright.Serialization.SerializationException(); }  Name = _json["name"]; 
        if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = _json["desc"]; 
    }

    public Buff_Parameter(int id, string name, string desc )
    {
        this.Id = id;
        this.Name = name;
        this.Desc = desc;
    }

    public static Buff_Parameter DeserializeBuff_Parameter(SimpleJSON.JSONNode _json)
    {
        return new cfg.parameter.Buff_Parameter(_json);
    }

    public int Id { get; }
    public string Name { get; }
    public string Desc { get; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public const int __ID__ = -2134484062;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Produces text such as "{ Id:5,Name:Slow,Desc:x,}", with a comma after the last field as
    /// well.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
