/*
 * Holds the plainest row shape: an integer id plus name and description strings, read from JSON
 * and then fixed behind private setters. With no nested beans or lists, Resolve and TranslateText
 * are empty.
 */
namespace cfg.parameter
{
///<summary>
/// Skill_Parameter 表
/// 导出自Skill_Parameter.xlsx
///</summary>
public sealed class Skill_Parameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// Throws SerializationException if id is not a number, or if name or desc is not a string,
    /// checking them in that order.
    /// </summary>
    public Skill_Parameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["id"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Id = (int)_json["id"]; }
        { if(!_json["name"].IsString) { throw new Bright.Serialization.SerializationException(); }  Name = (string)_json["name"]; }
        { if(!_json["desc"].IsString) { throw new Bright.Serialization.SerializationException(); }  Desc = (string)_json["desc"]; }
    }

    public Skill_Parameter(int id, string name, string desc )
    {
        this.Id = id;
        this.Name = name;
        this.Desc = desc;
    }

    public static Skill_Parameter DeserializeSkill_Parameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.Skill_Parameter(_json);
    }

    /// <summary>
    /// 标识*
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }

    public const int __ID__ = 1195736758;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Nothing here holds a reference, so the shared tables are ignored.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Produces { Id:3,Name:...,Desc:...,}, with a comma after the last field before the brace.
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
