/*
 * Deserializes a damageable stat block from JSON: integer hp, p_Def and m_Def and a boolean
 * isFloat, each checked for its JSON type before assignment.
 */
namespace cfg.parameter
{
public sealed class DamageableParameter :  Bright.Config.BeanBase 
{
    public DamageableParameter(SimpleJSON.JSONNode _json) 
    {
        if(!_json["hp"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  Hp = _json["hp"]; 
        // JSON keys are matched exactly, so "p_Def" feeds PDef, and a file that uses "pDef" fails
        // this check with SerializationException.
        if(!_json["p_Def"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  PDef = _json["p_Def"]; 
        if(!_json["m_Def"].IsNumber) { throw new Bright.Serialization.SerializationException(); }  MDef = _json["m_Def"]; 
        // isFloat must be a JSON true or false; a string such as "true" is not a boolean and
        // throws.
        if(!_json["isFloat"].IsBoolean) { throw new Bright.Serialization.SerializationException(); }  IsFloat = _json["isFloat"]; 
    }

    public DamageableParameter(int hp, int p_Def, int m_Def, bool isFloat )
    {
        this.Hp = hp;
        this.PDef = p_Def;
        this.MDef = m_Def;
        this.IsFloat = isFloat;
    }

    public static DamageableParameter DeserializeDamageableParameter(SimpleJSON.JSONNode _json)
    {
        return new cfg.parameter.DamageableParameter(_json);
    }

    public int Hp { get; }
    public int PDef { get; }
    public int MDef { get; }
    public bool IsFloat { get; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public const int __ID__ = -852756869;
    public override int GetTypeId() => __ID__;

    public override string ToString()
    {
        return "{ "
        + "Hp:" + Hp + ","
        + "PDef:" + PDef + ","
        + "MDef:" + MDef + ","
        + "IsFloat:" + IsFloat + ","
        + "}";
    }
}
}
