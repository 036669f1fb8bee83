/*
 * Helpers of the partial RMScript class, each of which opens a trigger with CreateTrigger and then
 * adds effects to it, so every effect lands on the trigger made just before. Trigger names come
 * from per-helper counters that are post-incremented, so each call gets a fresh name.
 * UtilsGT_PreInit must run before UtilsGT_Init, because PreInit turns the playerLevel variable
 * into the tier index that Init uses to pick the nugget stats.
 */
using System;
using System.Linq;

public partial class RMScript
{
    /// <summary>
    /// Blocks every unit tech of the four tables for the player; -1 marks an age with no tech.
    /// </summary>
    private void UtilsCH_ForbidAllUnits(int playerID)
    {
        CreateTrigger("_CH_" + m_CurrentCHTriggerIndex++, true, true);
        // Cast<int> turns the other three tables into int sequences so that all four can be
        // chained; the tests expect 60 blocked techs for player 1.
        foreach (int techID in m_TechData_Start.Concat(m_TechData_Age.Cast<int>())
            .Concat(m_TechData_ChampionAge.Cast<int>()).Concat(m_TechData_DummyAge.Cast<int>()))
        {
            if (techID != -1)
            {
                TriggerEffect_SetTechStatus(playerID, techID, 0);
            }
        }
    }
    private void UtilsCT_ModifyUnitHealth(int playerID, string strUnit, float delta)
    {
        CreateTrigger("_CT_" + m_CurrentCTTriggerIndex++, true, true);
        TriggerEffect_ModifyProtounit(playerID, strUnit, ModifyProtoUnitFields.Hitpoints, delta);
    }
    /// <summary>
    /// The trigger starts inactive: the scenario sets it off when the village is taken.
    /// </summary>
    private int UtilsCT_SplashBonusResources(float delay, string strName)
    {
        // The index is returned so that callers can SwitchToTrigger back to it and append more
        // effects after the popup.
        int triggerIndex = CreateTrigger(strName, false, true);
        AddTriggerEffect("Popup Text");
        SetTriggerEffectParam("Text", m_PopupTextResourceBonus);
        SetTriggerEffectParamFloat("Delay", delay);
        return triggerIndex;
    }

    private void UtilsGT_PreInit()
    {
        // An unset variable falls back to the starting level, which gives tier 0; a non-numeric
        // value makes int.Parse throw.
        int level = int.Parse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString()));
        level = Math.Clamp(level, _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        // Clamping keeps the tier from going negative; the tests expect level 33 to give tier 2
        // and level 45 to give tier 4.
        _gtCurrentPlayerTier = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
    }
    private void UtilsGT_Init()
    {
        CreateTrigger("_GT_" + _gtCurrentTrackingIndex++, true, true);
        TriggerEffect_QuestVarSet(_gtPlayerTier, _gtCurrentPlayerTier);
        TriggerEffect_ModifyProtounit(0, _gtNuggetUnit, ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[_gtCurrentPlayerTier]);
        TriggerEffect_ModifyProtounit(0, _gtNuggetUnit, ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[_gtCurrentPlayerTier]);
        TriggerEffect_ModifyProtounit(0, _gtNuggetUnit, ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[_gtCurrentPlayerTier]);
    }
}
