// Stand-in for the game's random-map host types: not the game. Plain records of what the script
// gives them.
using System.Collections.Generic;

public class Class
{
    public string Name;

    public Class(string strName)
    {
        Name = strName;
    }
}

public class ClassDistanceConstraint
{
    public ClassDistanceConstraint(string strName, Class cls, float distance)
    {
    }
}

public class TerrainData
{
}

public class AnimalCollective
{
}

public class TerrainPickerRegionType
{
}

public enum ModifyProtoUnitFields
{
    Hitpoints,
    MeleeDps,
    RangedDps,
}

public record PlacedObject(string ClassName, string Proto, float X, float Z);

public class Trigger
{
    public string Name;
    public object[] Flags;
    public List<TriggerPart> Conditions = new List<TriggerPart>();
    public List<TriggerPart> Effects = new List<TriggerPart>();

    public Trigger(string strName, object[] flags)
    {
        Name = strName;
        Flags = flags;
    }
}

/// <summary>
/// One condition or effect: its name and its params, as text, in the order they were set.
/// </summary>
public class TriggerPart
{
    public string Name;
    public List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();

    public TriggerPart(string strName)
    {
        Name = strName;
    }

    public override string ToString()
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, string> param in Params)
        {
            parts.Add(param.Key + "=" + param.Value);
        }
        return Name + "(" + string.Join(", ", parts) + ")";
    }
}
