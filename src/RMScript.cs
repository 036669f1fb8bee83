/*
 * Builds a map from the scenario file named by the "scenarioFile" variable, then adds trigger
 * logic for player 1. Main runs in a fixed order: pre-init, scenario load, object and nugget
 * placement, init, and finally PostInitSetup, which changes unit health and builds triggers. Each
 * TriggerEffect_ and TriggerCondition_ helper adds one named effect or condition and then sets its
 * parameters by name. PostInitSetup calls these helpers only after CreateTrigger or
 * SwitchToTrigger has selected a trigger. Tech status values come from shared fields, and the
 * other fields hold tech ID tables and per-tier nugget stats.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    #region Variables

    /// <summary>
    /// Dictionary keys are unique: adding a second entry for the same name with Add throws, while
    /// assigning through the indexer replaces the old value.
    /// </summary>
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    /// <summary>
    /// Both trigger index counters start at 1001, the same starting value as
    /// _gtCurrentTrackingIndex.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    /// <summary>
    /// Tech status 2 means active and 1 means obtainable.
    /// </summary>
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight IDs, the same count as the rows of each age table below.
    /// </summary>
    private int[] m_TechData_Start =
        {
           74,
          113,
          780,
          833,
          1916,
          1420,
          1576,
          2364,
        };
    /// <summary>
    /// Eight rows by three columns, indexed as [row, column] from zero. Rows follow the category
    /// labels and columns are the three ages named in the header comment, so an index outside 0..7
    /// or 0..2 throws IndexOutOfRangeException.
    /// </summary>
    private int[,] m_TechData_Age =
        {			// +3 ages
		   { 0, 1,2}, //eco 
		   {110,111,112}, //bld 
		   {773,774,775}, //core 
		   {830,831,832}, //assault
		   {1917,1918,1919}, //unique 1
		   {1483,1418,1419}, //unique 2
		   {1573,1574,1575}, //unique 3
		   {2365,2366,2367}, //unique 4
        };
    /// <summary>
    /// Same 8x3 shape as m_TechData_Age. The bld row matches that table, as does the first column
    /// of the eco, unique 1, unique 2 and unique 4 rows. Every other cell differs.
    /// </summary>
    private int[,] m_TechData_ChampionAge =
        {			// +3 ages
		   { 0,1498,1179}, //eco
		   {110,111,112}, //bld
		   {1777,1499,1181}, //core
		   {1757,1500,1180}, //assault
		   {1917,1992,1993}, //unique 1
		   {1483,1501,1505}, //unique 2
		   {1744,1646,1648}, //unique 3
		   {2365,2467,2468}, //unique 4
        };
    /// <summary>
    /// Same 8x3 shape. Only the bld row and the first cell of the unique 2 row hold a value other
    /// than -1.
    /// </summary>
    private int[,] m_TechData_DummyAge =
        {			// +3 ages
		   { -1,-1,-1}, //eco 
		   {442,443,444}, //bld
		   { -1,-1,-1}, //core 
		   { -1,-1,-1}, //assault
		   { -1,-1,-1}, //unique 1
		   {1484,-1,-1}, //unique 2
		   { -1,-1,-1}, //unique 3
		   { -1,-1,-1}, //unique 4
        };

    #endregion

    #region Buttons
    /// <summary>
    /// Each helper follows this pattern: add the named effect, then set each parameter by name with
    /// the setter for its type. Army sources take the owning player ID and the army ID together in
    /// one call.
    /// </summary>
    public void TriggerEffect_AICreateDefendPlan(int armyPlayerID, int armyID, string strPlanName, string strPos, float engageRange, int evaluationFrequency, float gatherDist)
    {
        AddTriggerEffect("AI Create Defend Plan");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("PlanName", strPlanName);
        SetTriggerEffectParam("Area", strPos);
        SetTriggerEffectParamFloat("EngageRange", engageRange);
        SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency);
        SetTriggerEffectParamFloat("GatherDistance", gatherDist);
    }
    public void TriggerEffect_QuestVarEcho(string strQuestVar)
    {
        AddTriggerEffect("Quest Var Echo");
        SetTriggerEffectParam("QVName", strQuestVar);
    }
    /// <summary>
    /// Oper carries the operation as text. The value is an int, so these quest var helpers cannot
    /// pass fractional amounts.
    /// </summary>
    public void TriggerEffect_QuestVarModify(string strQuestVar, string strOp, int val)
    {
        AddTriggerEffect("Quest Var Modify");
        SetTriggerEffectParam("QVName", strQuestVar);
        SetTriggerEffectParam("Oper", strOp);
        SetTriggerEffectParamInt("Value", val);
    }
    public void TriggerEffect_QuestVarSet(string strQuestVar, int val)
    {
        AddTriggerEffect("Quest Var Set");
        SetTriggerEffectParam("QVName", strQuestVar);
        SetTriggerEffectParamInt("Value", val);
    }
    public void TriggerEffect_QuestObjectiveFail(int questID, string strObjectiveName)
    {
        AddTriggerEffect("Quest Objective : Fail");
        SetTriggerEffectParamInt("QuestID", questID);
        SetTriggerEffectParam("ObjectiveName", strObjectiveName);
    }
    public void TriggerEffect_QuestObjectiveComplete(int questID, string strObjectiveName)
    {
        AddTriggerEffect("Quest Objective : Complete");
        SetTriggerEffectParamInt("QuestID", questID);
        SetTriggerEffectParam("ObjectiveName", strObjectiveName);
    }
    public void TriggerEffect_ForbidAndDisableUnit(int playerID, string strUnit)
    {
        AddTriggerEffect("Forbid and Disable Unit");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
    }
    /// <summary>
    /// Adds the effect with no parameters set.
    /// </summary>
    public void TriggerEffect_ModifyUnit()
    {
        AddTriggerEffect("Modify Unit");
    }
    /// <summary>
    /// Shorter overload that forwards with relativity "Absolute". Use the five-argument form to
    /// pass any other relativity text.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
    {
        TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
    }
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
    {
        AddTriggerEffect("Modify ProtoUnit");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
        // The enum is written as its underlying integer. Reordering or renumbering
        // ModifyProtoUnitFields changes which field this effect targets.
        SetTriggerEffectParamInt("Field", (int)field);
        SetTriggerEffectParamFloat("Delta", delta);
        SetTriggerEffectParam("Relativity", strRelativity);
    }

    public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
    {
        AddTriggerEffect("Unforbid and Enable Unit");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
    }
    public void TriggerEffect_SetPlayerDefeated(int playerID)
    {
        AddTriggerEffect("Set Player Defeated");
        SetTriggerEffectParamInt("Player", playerID);
    }
    public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
    {
        AddTriggerEffect("Player Destroy All Units");
        SetTriggerEffectParamInt("Player", playerID);
    }
    public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
    {
        AddTriggerEffect("Player Destroy All Buildings");
        SetTriggerEffectParamInt("Player", playerID);
    }
    /// <summary>
    /// Flash takes a string rather than a bool, like every strBool parameter here, so callers
    /// supply the text form themselves.
    /// </summary>
    public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
    {
        AddTriggerEffect("Flare Minimap");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParamFloat("Duration", duration);
        SetTriggerEffectParam("Position", strPos);
        SetTriggerEffectParam("Flash", strFlashBool);
    }
    public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
    {
        AddTriggerEffect("Flash UI");
        SetTriggerEffectParam("Name", strName);
        SetTriggerEffectParamInt("FlashLimit", flashLimit);
        SetTriggerEffectParamFloat("ColorR", colorR);
        SetTriggerEffectParamFloat("ColorG", colorG);
        SetTriggerEffectParamFloat("ColorB", colorB);
    }
    public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
    {
        AddTriggerEffect("Counter:Add Timer");
        SetTriggerEffectParam("Name", strName);
        SetTriggerEffectParamInt("Start", startTime);
        SetTriggerEffectParamInt("Stop", endTime);
        SetTriggerEffectParam("Msg", strMsg);
        SetTriggerEffectParamInt("Event", eventID);
    }
    public void TriggerEffect_SetLighting(string setName, float fadeTime)
    {
        AddTriggerEffect("Set Lighting");
        SetTriggerEffectParam("SetName", setName);
        SetTriggerEffectParamFloat("FadeTime", fadeTime);
    }
    public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
    {
        AddTriggerEffect("Army Build Building");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
        SetTriggerEffectParam("DstPoint", strPos);
    }
    public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
    {
        AddTriggerEffect("Army Flash");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParamFloat("Duration", duration);
    }
    public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
    {
        AddTriggerEffect("Army Convert");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParamInt("PlayerID", playerIDConvert);
    }
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("DstPoint", strDestPos);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove);
    }
    /// <summary>
    /// Same as the four-argument overload, but it also sets EventID. The shorter form leaves that
    /// parameter unset.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("DstPoint", strDestPos);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove);
        SetTriggerEffectParamInt("EventID", eventID);
    }
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
    {
        // Forwards a heading of 0 to the full overload.
        TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
    }
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
    {
        AddTriggerEffect("Army Deploy");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("ProtoName", strUnit);
        SetTriggerEffectParam("Location", strPos);
        SetTriggerEffectParamInt("Count", count);
        SetTriggerEffectParamInt("Heading", heading);
        SetTriggerEffectParam("Clear", strBoolClear);
    }
    public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
    {
        AddTriggerEffect("Army Set Stance");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("Stance", stanceStr);
    }
    /// <summary>
    /// TriggerEffect_DiplomacyOneWay takes the same three parameters. Only the effect name differs.
    /// </summary>
    public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerEffect("Diplomacy");
        SetTriggerEffectParamInt("Player1", player1ID);
        SetTriggerEffectParam("Status", strStatus);
        SetTriggerEffectParamInt("Player2", player2ID);
    }
    public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerEffect("Diplomacy One Way");
        SetTriggerEffectParamInt("Player1", player1ID);
        SetTriggerEffectParam("Status", strStatus);
        SetTriggerEffectParamInt("Player2", player2ID);
    }
    public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
    {
        AddTriggerEffect("Grant Resources");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ResName", strResource);
        SetTriggerEffectParamInt("Amount", amount);
    }
    public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
    {
        AddTriggerEffect("Revealer : Create");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("RevealerName", strRevealerName);
        SetTriggerEffectParam("RevealerLoc", strPos);
        SetTriggerEffectParamFloat("RevealerLOS", distLOS);
        SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly);
    }
    public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
    {
        AddTriggerEffect("Revealer : Set Active State");
        SetTriggerEffectParam("RevealerName", strRevealerName);
        SetTriggerEffectParam("ActiveState", strBool);
    }
    public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
    {
        AddTriggerEffect("AI Func");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("FnName", strFuncName);
        SetTriggerEffectParamInt("Parameter", parameter);
    }
    public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
    {
        AddTriggerEffect("Unit Create Multi");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoName", strUnit);
        SetTriggerEffectParam("Location", strPos);
        SetTriggerEffectParamInt("Count", count);
        SetTriggerEffectParamInt("Heading", heading);
    }
    /// <summary>
    /// Like TriggerEffect_UnitCreateMulti, but without the Count and Heading parameters.
    /// </summary>
    public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
    {
        AddTriggerEffect("Unit Create");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoName", strUnit);
        SetTriggerEffectParam("Location", strPos);
    }
    /// <summary>
    /// statusToSet uses the scale of m_TechStatusActive (2) and m_TechStatusObtainable (1).
    /// PostInitSetup also passes 0.
    /// </summary>
    public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
    {
        AddTriggerEffect("Set Tech Status");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParamInt("TechID", techID);
        SetTriggerEffectParamInt("Status", statusToSet);
    }
    public void TriggerEffect_FireEvent(int triggerID)
    {
        AddTriggerEffect("Fire Event");
        SetTriggerEffectParamInt("EventID", triggerID);
    }
    public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
    {
        AddTriggerEffect("Render Fog/Black Map");
        SetTriggerEffectParam("Fog", boolShowFog);
        SetTriggerEffectParam("Black", boolShowBlackMap);
    }
    public void TriggerEffect_PlaySoundSet(string strSetName)
    {
        AddTriggerEffect("Play SoundSet");
        SetTriggerEffectParam("SetName", strSetName);
    }
    public void TriggerEffect_AttachEffect(int unitID, string filename)
    {
        AddTriggerEffect("Attach Effect");
        // The source is a single unit ID set through the unit setter, not an army pair.
        SetTriggerEffectParamUnit("SrcObject", unitID);
        SetTriggerEffectParam("Filename", filename);
    }
    public void TriggerEffect_ShowProtip(string strTip)
    {
        // Forwards an empty string as the unit name.
        TriggerEffect_ShowProtip(strTip, "");
    }
    public void TriggerEffect_ShowProtip(string strTip, string strUnit)
    {
        AddTriggerEffect("Show Protip");
        SetTriggerEffectParam("Protip", strTip);
        SetTriggerEffectParam("ProtoUnit", strUnit);
    }
    public void TriggerCondition_UnitTypeSelected(string strUnit)
    {
        AddTriggerCondition("Unit Type Selected");
        SetTriggerConditionParam("ProtoUnit", strUnit);
    }
    /// <summary>
    /// strOp is the comparison written as text, such as "&gt;=" in PostInitSetup.
    /// </summary>
    public void TriggerCondition_PlayerUnitCount(int playerID, string strUnit, string strOp, int count)
    {
        AddTriggerCondition("Player Unit Count");
        SetTriggerConditionParamInt("PlayerID", playerID);
        SetTriggerConditionParam("ProtoUnit", strUnit);
        SetTriggerConditionParam("Op", strOp);
        SetTriggerConditionParamInt("Count", count);
    }
    /// <summary>
    /// PostInitSetup compares against m_TechStatusActive, so the condition asks whether the tech
    /// has reached status 2.
    /// </summary>
    public void TriggerCondition_TechStatusEquals(int playerID, int techID, int status)
    {
        AddTriggerCondition("Tech Status Equals");
        SetTriggerConditionParamInt("PlayerID", playerID);
        SetTriggerConditionParamInt("TechID", techID);
        SetTriggerConditionParamInt("Status", status);
    }

    #region Main
    public override void Main()
    {
        // Runs before the scenario check, so it runs even when loading fails below.
        UtilsGT_PreInit();

        SetStatusText("", 0.01f);

        // Get scenario from sandbox shortcut variable
        string scn = VariableGet("scenarioFile", "");
        // A missing variable falls back to "" and stops Main here after the failure status. No
        // terrain, scenario, nuggets or triggers are set up in that case.
        if (string.IsNullOrEmpty(scn))
        {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }
        GetTerrain("Greek Inland");
        InitializeFromScenario(scn);

        SetSkipBeautify(true);

        // Create quest target class for seperation constraint
        Class questTargetClass = new Class("questTargets");
        Class nuggetClass = new Class("nuggets");
        ClassDistanceConstraint cdc = new ClassDistanceConstraint("quest target constraint", questTargetClass, 30.0f);
        ClassDistanceConstraint cdn = new ClassDistanceConstraint("avoidNuggets", nuggetClass, 5.0f);

        // External objects go into questTargetClass, the class the 30-unit quest target constraint
        // is built on.
        PlaceExternalObjects(questTargetClass, 0.0f);

        // Two nuggets at metre positions (235, 231) and (306, 160). Each axis is converted by
        // XMetersToFraction or ZMetersToFraction before placement. Both nuggets join nuggetClass,
        // the class the 5-unit avoidNuggets constraint is built on.
        GenerateNuggetAtLoc(nuggetClass,
            XMetersToFraction(235), ZMetersToFraction(231));
        GenerateNuggetAtLoc(nuggetClass,
             XMetersToFraction(306), ZMetersToFraction(160));

        // Runs after all placement and before PostInitSetup adds its triggers.
        UtilsGT_Init();

        //other setup
        PostInitSetup();

        SetStatusText("Done.", 1.0f);
    }
    #endregion
    #endregion
    private void PostInitSetup()
    {
        UtilsCH_ForbidAllUnits(1);		// must clean up sandbox legacy sins
		
        // Weaken player 2's spearmen, skirmishers and walls
        UtilsCT_ModifyUnitHealth(2, "No_Inf_Spearman", -138.0f);
        UtilsCT_ModifyUnitHealth(2, "No_Arc_Skirmisher", -20.0f);
        // All four wall pieces lose the same 400. Negative deltas here lower player 2's values,
        // and positive ones below raise player 3's.
        UtilsCT_ModifyUnitHealth(2, "No_WallGate", -400.0f);
        UtilsCT_ModifyUnitHealth(2, "No_WallStraight5", -400.0f);
        UtilsCT_ModifyUnitHealth(2, "No_WallStraight2", -400.0f);
        UtilsCT_ModifyUnitHealth(2, "No_WallStraight1", -400.0f);

        // Player 3's farms and houses are stronger
        UtilsCT_ModifyUnitHealth(3, "Ce_Bldg_Farm", 750.0f);
        UtilsCT_ModifyUnitHealth(3, "Ce_Bldg_House", 375.0f);

        // Sets techs 1665, 1666, 1644 and 1645 to status 0 for player 1. That value is neither
        // obtainable (1) nor active (2). The first village trigger later raises the same four IDs
        // to obtainable.
        CreateTrigger("_P1_SetTechStatus", true, true);
        TriggerEffect_SetTechStatus(1, 1665, 0);
        TriggerEffect_SetTechStatus(1, 1666, 0);
        TriggerEffect_SetTechStatus(1, 1644, 0);
        TriggerEffect_SetTechStatus(1, 1645, 0);

        int t1;
        int t2;
        int t3;
        int t4;
        // All four splash triggers are created first and their returned IDs kept. SwitchToTrigger
        // then reopens each one in turn so its effects can be appended.
        t1 = UtilsCT_SplashBonusResources(0.0f, "Grant_Village1_Gold");
        t2 = UtilsCT_SplashBonusResources(0.0f, "Grant_Village2_Gold");
        t3 = UtilsCT_SplashBonusResources(0.0f, "Grant_Village3_Gold");
        t4 = UtilsCT_SplashBonusResources(0.0f, "Grant_Village4_Gold");
        // Gold per village is 150, 150, 150 and 100, so all four together give player 1 550 gold.
        SwitchToTrigger(t1);
        TriggerEffect_GrantResources(1, "gold", 150);
        // Only the first village unlocks the four hero upgrades, and it is also where the hero
        // upgrade tip shows. The other villages grant gold only.
        TriggerEffect_SetTechStatus(1, 1645, m_TechStatusObtainable);
        TriggerEffect_SetTechStatus(1, 1666, m_TechStatusObtainable);
        TriggerEffect_SetTechStatus(1, 1665, m_TechStatusObtainable);
        TriggerEffect_SetTechStatus(1, 1644, m_TechStatusObtainable);
        TriggerEffect_ShowProtip("TIP_B04_Hero_Upgrades");

        SwitchToTrigger(t2);
        TriggerEffect_GrantResources(1, "gold", 150);
        SwitchToTrigger(t3);
        TriggerEffect_GrantResources(1, "gold", 150);
        SwitchToTrigger(t4);
        TriggerEffect_GrantResources(1, "gold", 100);

        // Protips
        CreateTrigger("_HERO_PROTIP", true, false, false, 4, false, false);
        TriggerCondition_UnitTypeSelected("NPC_NorthernHero01");
        TriggerEffect_ShowProtip("TIP_B04_Hero_Intro", "NPC_NorthernHero01");

        CreateTrigger("_COMPLETE_PROTIP", true, false, false, 4, false, false);
        // Player 1 must own at least five Qst_CounterObject units for the demo end tip to show.
        // With four or fewer it does not show.
        TriggerCondition_PlayerUnitCount(1, "Qst_CounterObject", ">=", 5);
        TriggerEffect_ShowProtip("TIP_B04_DemoEnd");

        // Only this protip trigger passes true as the last CreateTrigger argument. The other two
        // pass false.
        CreateTrigger("_TRAINED_PROTIP", true, false, false, 4, false, true);
        // Both upgrades must be active before the abilities tip shows. One upgrade alone does not
        // trigger it.
        TriggerCondition_TechStatusEquals(1, 1665, m_TechStatusActive);
        // Techs 1644 and 1645, also unlocked by the first village, play no part in this condition.
        TriggerCondition_TechStatusEquals(1, 1666, m_TechStatusActive);
        TriggerEffect_ShowProtip("TIP_B04_Abilities_Intro");
    }

    /// <summary>
    /// Starts at 1001, like m_CurrentCTTriggerIndex and m_CurrentCHTriggerIndex.
    /// </summary>
    private int _gtCurrentTrackingIndex = 1001;
    /// <summary>
    /// Starts at 0, the first entry of each nugget stat array.
    /// </summary>
    private int _gtCurrentPlayerTier = 0;

    /// <summary>
    /// With start 20, max 40 and five levels per tier, the span is (40 - 20) / 5 = 4 tier steps.
    /// Counting the start as tier 0, tiers 0 to 4 line up with the five entries of each _gtNugget
    /// array.
    /// </summary>
    private readonly int _gtMaxPlayerLevel = 40;
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    private readonly int _gtLevelsPerTier = 5;
    private readonly string _gtNuggetUnit = "Nugget";

    /// <summary>
    /// Parallel arrays indexed by tier. Tier 0 gives 150 HP, 0.18 melee and 0.15 ranged, and tier 4
    /// gives 700 HP and 0.70 for both. An index above 4 throws IndexOutOfRangeException.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[] { 150.0f, 180.0f, 225.0f, 450.0f, 700.0f };
    /// <summary>
    /// Leading zeros do not change these literals, so 000.18f is 0.18f. Melee and ranged values
    /// match from tier 2 upward.
    /// </summary>
    private readonly float[] _gtNuggetMeleeDps = new float[] { 000.18f, 000.18f, 000.27f, 000.55f, 000.70f };
    private readonly float[] _gtNuggetRangedDps = new float[] { 000.15f, 000.15f, 000.27f, 000.55f, 000.70f };


}
