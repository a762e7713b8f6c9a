/*
 * Wraps a single float speed read from JSON. The enemy and soldier rows embed it, and its Resolve
 * and TranslateText do nothing.
 */
namespace cfg.parameter
{
///<summary>
/// 可移动物体数值集群
/// </summary>
public sealed class MoveableParameter : Bright.Config.BeanBase 
{
    /// <summary>
    /// Throws SerializationException unless speed is a JSON number; fractional values are kept as a
    /// float.
    /// </summary>
    public MoveableParameter(SimpleJSON.JSONNode _json)
    {
        { if(!_json["speed"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Speed = (float)_json["speed"]; }
    }

    public MoveableParameter(float speed )
    {
        this.Speed = speed;
    }

    public static MoveableParameter DeserializeMoveableParameter(SimpleJSON.JSONNode _json)
    {
        return new parameter.MoveableParameter(_json);
    }

    /// <summary>
    /// 速度
    /// </summary>
    public float Speed { get; private set; }

    public const int __ID__ = -753909735;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Renders as { Speed:&lt;value&gt;,}, with a comma after the value before the brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Speed:" + Speed + ","
        + "}";
    }
}
}
