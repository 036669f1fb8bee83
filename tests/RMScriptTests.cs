/*
 * xUnit tests that run RMScript.Main against the recording host stub and check what it kept:
 * status texts, terrain, placed objects as map fractions, and trigger conditions and effects
 * compared as TriggerPart.ToString text. Run writes a temporary scenario file, sets the variables
 * the host would set, and deletes the file once Main returns. Find and Effects look triggers up by
 * name.
 */
using System.IO;
using System.Linq;
using Xunit;

public class RMScriptTests
{
    /// <summary>
    /// Runs the script as the host does, on a 500 x 400 m scenario with two objects.
    /// </summary>
    private static RMScript Run(string strLevel)
    {
        string strFile = Path.GetTempFileName();
        // The first line gives a 500 by 400 map, so the object at 100, 50 becomes 0.2, 0.125 and
        // the one at 250, 200 becomes 0.5, 0.5.
        File.WriteAllText(strFile, "500 400\nQst_CounterObject 100 50\nNPC_NorthernHero01 250 200\n");
        RMScript script = new RMScript();
        script.Variables["scenarioFile"] = strFile;
        // A null level leaves playerLevel unset, so the script uses its default level, which the
        // theory below expects to give tier 0.
        if (strLevel != null)
        {
            script.Variables["playerLevel"] = strLevel;
        }
        script.Main();
        File.Delete(strFile);
        return script;
    }

    private static Trigger Find(RMScript script, string strName)
    {
        // Single throws when no trigger or more than one trigger has the name, so a missing or
        // duplicated name fails the test.
        return script.Triggers.Single(t => t.Name == strName);
    }

    private static string[] Effects(RMScript script, string strName)
    {
        return Find(script, strName).Effects.Select(e => e.ToString()).ToArray();
    }

    [Fact]
    public void MainBuildsTheMapFromTheScenarioAndRefusesAMissingOne()
    {
        RMScript script = Run(null);
        Assert.Equal(0.01f, script.StatusTexts.First().Value);
        Assert.Equal("Done.", script.StatusTexts.Last().Key);
        Assert.Equal(1.0f, script.StatusTexts.Last().Value);
        Assert.Equal("Greek Inland", script.Terrain);
        // The scenario objects come first, in file order, then the two nuggets, whose metre
        // positions are divided by the width 500 and the depth 400.
        Assert.Equal(new[]
            {
                new PlacedObject("questTargets", "Qst_CounterObject", 0.2f, 0.125f),
                new PlacedObject("questTargets", "NPC_NorthernHero01", 0.5f, 0.5f),
                new PlacedObject("nuggets", "Nugget", 235f / 500, 231f / 400),
                new PlacedObject("nuggets", "Nugget", 306f / 500, 160f / 400),
            }, script.PlacedObjects);
        // The tracking trigger is created before the unit-blocking one, and both counters give
        // 1001 on their first use.
        Assert.Equal(new[] { "_GT_1001", "_CH_1001" }, script.Triggers.Take(2).Select(t => t.Name));

        // Without a scenarioFile variable, Main only reports the failure and records no scenario,
        // objects or triggers.
        RMScript missing = new RMScript();
        missing.Main();
        Assert.Equal("Failed to load. Invalid scenarioFile.", missing.StatusTexts.Last().Key);
        Assert.Equal(1.0f, missing.StatusTexts.Last().Value);
        Assert.Null(missing.Scenario);
        Assert.Empty(missing.PlacedObjects);
        Assert.Empty(missing.Triggers);
    }

    [Fact]
    public void PostInitSetupForbidsPlayerOneUnitsAndChangesUnitHealth()
    {
        RMScript script = Run(null);
        Assert.Equal("_CH_1001", script.Triggers.First(t => !t.Name.StartsWith("_GT_")).Name);
        string[] blocked = Effects(script, "_CH_1001");
        Assert.Equal(60, blocked.Length);
        Assert.All(blocked, e => Assert.Matches(@"^Set Tech Status\(PlayerID=1, TechID=\d+, Status=0\)$", e));
        Assert.Contains("Set Tech Status(PlayerID=1, TechID=74, Status=0)", blocked);
        Assert.Contains("Set Tech Status(PlayerID=1, TechID=1484, Status=0)", blocked);
        // Field=0 is Hitpoints, the first member of ModifyProtoUnitFields; Relativity=Absolute is
        // added by the effect helper, not by the caller.
        Assert.Equal(new[] { "Modify ProtoUnit(PlayerID=2, ProtoUnit=No_Inf_Spearman, Field=0, Delta=-138, Relativity=Absolute)" },
            Effects(script, "_CT_1001"));
        Assert.Equal(new[] { "Modify ProtoUnit(PlayerID=3, ProtoUnit=Ce_Bldg_Farm, Field=0, Delta=750, Relativity=Absolute)" },
            Effects(script, "_CT_1007"));
        // These four hero-upgrade techs are blocked at start and then set back to Status=1 by the
        // first village trigger.
        Assert.Equal(new[] { 1665, 1666, 1644, 1645 }.Select(id => "Set Tech Status(PlayerID=1, TechID=" + id + ", Status=0)"),
            Effects(script, "_P1_SetTechStatus"));
    }

    [Fact]
    public void VillagesGrantGoldAndTheFirstUnlocksHeroUpgrades()
    {
        RMScript script = Run(null);
        int[] gold = { 150, 150, 150, 100 };
        for (int i = 0; i < 4; i++)
        {
            Trigger village = Find(script, "Grant_Village" + (i + 1) + "_Gold");
            // Flags[0] holds the active argument, which UtilsCT_SplashBonusResources passes as
            // false.
            Assert.Equal(false, village.Flags[0]);
            Assert.Equal("Popup Text(Text={61954}, Delay=0)", village.Effects[0].ToString());
            Assert.Equal("Grant Resources(PlayerID=1, ResName=gold, Amount=" + gold[i] + ")", village.Effects[1].ToString());
            // The first village has seven effects: the popup, the gold, four tech unlocks and a
            // protip; the other villages have only the popup and the gold.
            Assert.Equal(i == 0 ? 7 : 2, village.Effects.Count);
        }
        // Skip(2) passes over the popup and the gold grant.
        Assert.Equal(new[] { 1645, 1666, 1665, 1644 }.Select(id => "Set Tech Status(PlayerID=1, TechID=" + id + ", Status=1)")
            .Append("Show Protip(Protip=TIP_B04_Hero_Upgrades, ProtoUnit=)"), Effects(script, "Grant_Village1_Gold").Skip(2));
    }

    [Fact]
    public void ProtipsWaitForTheirConditions()
    {
        RMScript script = Run(null);
        Trigger hero = Find(script, "_HERO_PROTIP");
        Assert.Equal("Unit Type Selected(ProtoUnit=NPC_NorthernHero01)", hero.Conditions.Single().ToString());
        Assert.Equal("Show Protip(Protip=TIP_B04_Hero_Intro, ProtoUnit=NPC_NorthernHero01)", hero.Effects.Single().ToString());
        Trigger complete = Find(script, "_COMPLETE_PROTIP");
        Assert.Equal("Player Unit Count(PlayerID=1, ProtoUnit=Qst_CounterObject, Op=>=, Count=5)", complete.Conditions.Single().ToString());
        Assert.Equal("Show Protip(Protip=TIP_B04_DemoEnd, ProtoUnit=)", complete.Effects.Single().ToString());
        Trigger trained = Find(script, "_TRAINED_PROTIP");
        // Conditions are compared in the order they were added, so both techs must reach status 2
        // in this sequence.
        Assert.Equal(new[] { "Tech Status Equals(PlayerID=1, TechID=1665, Status=2)", "Tech Status Equals(PlayerID=1, TechID=1666, Status=2)" },
            trained.Conditions.Select(c => c.ToString()));
        Assert.Equal("Show Protip(Protip=TIP_B04_Abilities_Intro, ProtoUnit=)", trained.Effects.Single().ToString());
    }

    /// <summary>
    /// Each row gives a level and the expected tier and nugget values, which are formatted with the
    /// invariant culture, for example 0.27.
    /// </summary>
    [Theory]
    [InlineData("33", 2, "225", "0.27", "0.27")]
    [InlineData("45", 4, "700", "0.7", "0.7")]
    [InlineData(null, 0, "150", "0.18", "0.15")]
    public void PlayerLevelPicksTheNuggetTier(string strLevel, int tier, string strHp, string strMelee, string strRanged)
    {
        Assert.Equal(new[]
            {
                "Quest Var Set(QVName=GT_PlayerTier, Value=" + tier + ")",
                "Modify ProtoUnit(PlayerID=0, ProtoUnit=Nugget, Field=0, Delta=" + strHp + ", Relativity=Absolute)",
                "Modify ProtoUnit(PlayerID=0, ProtoUnit=Nugget, Field=1, Delta=" + strMelee + ", Relativity=Absolute)",
                "Modify ProtoUnit(PlayerID=0, ProtoUnit=Nugget, Field=2, Delta=" + strRanged + ", Relativity=Absolute)",
            }, Effects(Run(strLevel), "_GT_1001"));
    }

    [Fact]
    public void TriggerHelpersAddTheirNamedEffects()
    {
        // Main is not run here, so CreateTrigger must come first: the effect helpers write to the
        // current trigger, which is null until a trigger is created.
        RMScript script = new RMScript();
        script.CreateTrigger("helpers", true, true);
        script.TriggerEffect_PlayerDestroyAllUnits(2);
        script.TriggerEffect_PlayerDestroyAllBuildings(2);
        // SrcArmy joins the player and army IDs as "1,5", and the helper adds Heading=0 itself.
        script.TriggerEffect_ArmyDeploy(1, 5, "No_Inf_Spearman", "10,20", 3, "true");
        script.TriggerEffect_ModifyProtounit(1, "Ce_Bldg_Farm", ModifyProtoUnitFields.Hitpoints, 5.5f);
        script.TriggerEffect_ArmyMove(3, 7, "1,2", "false");
        Assert.Equal(new[]
            {
                "Player Destroy All Units(Player=2)",
                "Player Destroy All Buildings(Player=2)",
                "Army Deploy(SrcArmy=1,5, ProtoName=No_Inf_Spearman, Location=10,20, Count=3, Heading=0, Clear=true)",
                "Modify ProtoUnit(PlayerID=1, ProtoUnit=Ce_Bldg_Farm, Field=0, Delta=5.5, Relativity=Absolute)",
                "Army Move(SrcArmy=3,7, DstPoint=1,2, AttackMove=false)",
            }, Effects(script, "helpers"));
    }
}
