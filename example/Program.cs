// Does the map host's part on the stand-in host: sets the sandbox variables, creates the script,
// calls Main() and prints what the script asked of the host.
using System;
using System.Collections.Generic;

RMScript script = new RMScript();
if (args.Length > 0)
{
    script.Variables["scenarioFile"] = args[0];
}
if (args.Length > 1)
{
    script.Variables["playerLevel"] = args[1];
}
script.Main();

foreach (KeyValuePair<string, float> status in script.StatusTexts)
{
    Console.WriteLine("status " + status.Value + ": " + status.Key);
}
Console.WriteLine("terrain: " + script.Terrain);
Console.WriteLine("scenario: " + script.Scenario);
foreach (PlacedObject placed in script.PlacedObjects)
{
    Console.WriteLine("placed " + placed.ClassName + ": " + placed.Proto + " at " + placed.X + ", " + placed.Z);
}
foreach (Trigger trigger in script.Triggers)
{
    Console.WriteLine("trigger " + trigger.Name + " (" + string.Join(", ", trigger.Flags) + ")");
    foreach (TriggerPart condition in trigger.Conditions)
    {
        Console.WriteLine("    if " + condition);
    }
    foreach (TriggerPart effect in trigger.Effects)
    {
        Console.WriteLine("    do " + effect);
    }
}
