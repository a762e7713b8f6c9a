/*
 * Holds a pickable type and an integer X and Y size read from JSON; the hero and tower rows embed
 * it through DeserializePickableParameter. It references nothing else, so Resolve and
 * TranslateText are empty.
 */
namespace cfg.parameter
{
///<summary>
/// 可拾取物体数值集群
/// </summary>
public sealed class PickableParameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// pickableType is read with AsInt and cast to cfg.item.PickableType, so any number passes the
    /// check, even one with no matching enum member. size_X and size_Y must also be numbers.
    /// </summary>
    public PickableParameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["pickableType"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  PickableType = (cfg.item.PickableType)_json["pickableType"].AsInt; }
        { if(!_json["size_X"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  SizeX = (int)_json["size_X"]; }
        { if(!_json["size_Y"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  SizeY = (int)_json["size_Y"]; }
    }

    public PickableParameter(cfg.item.PickableType pickableType, int size_X, int size_Y )
    {
        this.PickableType = pickableType;
        this.SizeX = size_X;
        this.SizeY = size_Y;
    }

    public static PickableParameter DeserializePickableParameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.PickableParameter(_json);
    }

    /// <summary>
    /// 拾取物体类型
    /// </summary>
    public cfg.item.PickableType PickableType { get; private set; }
    /// <summary>
    /// 物体体积长
    /// </summary>
    public int SizeX { get; private set; }
    /// <summary>
    /// 物体体积宽
    /// </summary>
    public int SizeY { get; private set; }

    public const int __ID__ = 462192073;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// A PickableType value with no named member prints as its number, e.g. 7, followed by SizeX
    /// and SizeY.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "PickableType:" + PickableType + ","
        + "SizeX:" + SizeX + ","
        + "SizeY:" + SizeY + ","
        + "}";
    }
}
}
