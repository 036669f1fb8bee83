// Stand-in for the game's random-map host: not the game. It keeps what the script asks for
// (status, terrain, scenario, placed objects, triggers) so that a run can show it.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public abstract class RandomMap
{
    public Dictionary<string, string> Variables = new Dictionary<string, string>();
    public List<KeyValuePair<string, float>> StatusTexts = new List<KeyValuePair<string, float>>();
    public string Terrain;
    public bool SkipBeautify;
    public string Scenario;
    public List<PlacedObject> PlacedObjects = new List<PlacedObject>();
    public List<Trigger> Triggers = new List<Trigger>();
    private float m_MapWidth;
    private float m_MapDepth;
    private List<string[]> m_ScenarioObjects = new List<string[]>();
    private Trigger m_CurrentTrigger;

    public abstract void Main();

    public string VariableGet(string strName, string strDefault)
    {
        return Variables.TryGetValue(strName, out string strValue) ? strValue : strDefault;
    }
    public void SetStatusText(string strText, float progress)
    {
        StatusTexts.Add(new KeyValuePair<string, float>(strText, progress));
    }
    public void GetTerrain(string strName)
    {
        Terrain = strName;
    }
    public void SetSkipBeautify(bool skip)
    {
        SkipBeautify = skip;
    }
    /// <summary>
    /// The scenario is plain text: first line the map's width and depth in metres, then one object
    /// a line, its proto name, x and z in metres.
    /// </summary>
    public void InitializeFromScenario(string strFile)
    {
        string[] lines = File.ReadAllLines(strFile);
        string[] size = lines[0].Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        m_MapWidth = float.Parse(size[0], CultureInfo.InvariantCulture);
        m_MapDepth = float.Parse(size[1], CultureInfo.InvariantCulture);
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() != "")
            {
                m_ScenarioObjects.Add(lines[i].Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
            }
        }
        Scenario = strFile;
    }
    public float XMetersToFraction(float meters)
    {
        return meters / m_MapWidth;
    }
    public float ZMetersToFraction(float meters)
    {
        return meters / m_MapDepth;
    }
    public void PlaceExternalObjects(Class cls, float value)
    {
        foreach (string[] obj in m_ScenarioObjects)
        {
            PlacedObjects.Add(new PlacedObject(cls.Name, obj[0],
                XMetersToFraction(float.Parse(obj[1], CultureInfo.InvariantCulture)),
                ZMetersToFraction(float.Parse(obj[2], CultureInfo.InvariantCulture))));
        }
    }
    public void GenerateNuggetAtLoc(Class cls, float x, float z)
    {
        PlacedObjects.Add(new PlacedObject(cls.Name, "Nugget", x, z));
    }

    public int CreateTrigger(string strName, bool active, bool runImmediately)
    {
        return AddTrigger(strName, active, runImmediately);
    }
    public int CreateTrigger(string strName, bool active, bool runImmediately, bool flag3, int number, bool flag5, bool flag6)
    {
        return AddTrigger(strName, active, runImmediately, flag3, number, flag5, flag6);
    }
    private int AddTrigger(string strName, params object[] flags)
    {
        m_CurrentTrigger = new Trigger(strName, flags);
        Triggers.Add(m_CurrentTrigger);
        return Triggers.Count - 1;
    }
    public void SwitchToTrigger(int index)
    {
        m_CurrentTrigger = Triggers[index];
    }
    public void AddTriggerEffect(string strName)
    {
        m_CurrentTrigger.Effects.Add(new TriggerPart(strName));
    }
    public void AddTriggerCondition(string strName)
    {
        m_CurrentTrigger.Conditions.Add(new TriggerPart(strName));
    }
    public void SetTriggerEffectParam(string strName, string strValue)
    {
        LastPart(m_CurrentTrigger.Effects).Params.Add(new KeyValuePair<string, string>(strName, strValue));
    }
    public void SetTriggerEffectParamInt(string strName, int value)
    {
        SetTriggerEffectParam(strName, value.ToString(CultureInfo.InvariantCulture));
    }
    public void SetTriggerEffectParamFloat(string strName, float value)
    {
        SetTriggerEffectParam(strName, value.ToString(CultureInfo.InvariantCulture));
    }
    public void SetTriggerEffectParamArmy(string strName, int playerID, int armyID)
    {
        SetTriggerEffectParam(strName, playerID + "," + armyID);
    }
    public void SetTriggerEffectParamUnit(string strName, int unitID)
    {
        SetTriggerEffectParamInt(strName, unitID);
    }
    public void SetTriggerConditionParam(string strName, string strValue)
    {
        LastPart(m_CurrentTrigger.Conditions).Params.Add(new KeyValuePair<string, string>(strName, strValue));
    }
    public void SetTriggerConditionParamInt(string strName, int value)
    {
        SetTriggerConditionParam(strName, value.ToString(CultureInfo.InvariantCulture));
    }
    private static TriggerPart LastPart(List<TriggerPart> parts)
    {
        return parts[parts.Count - 1];
    }
}
