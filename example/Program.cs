// Does Unity's part for the scripts: builds a scene's objects, holds the keys given on the command
// line while stepping frames, and prints what happened after each step.
//   dotnet run --project example -- SCENE STEP...
// SCENE: a level index (0 = the splash, 1 to 24 = a level), carpet or ball.
// STEP: KEY[+KEY...]*N holds those KeyCode names for N frames (1 without *N); _ holds nothing.
using UnityEngine;

if (args.Length == 0)
{
	Console.Error.WriteLine("usage: SCENE STEP...   e.g. 3 D*200 _ W");
	return 2;
}
Scenes.Start(args[0]);
foreach (string step in args.Skip(1))
{
	string[] parts = step.Split('*');
	KeyCode[] keys = parts[0] == "_" ? new KeyCode[0] : parts[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
	for (int frame = parts.Length > 1 ? int.Parse(parts[1]) : 1; frame > 0; frame--)
		Player.Step(keys);
	Console.WriteLine($"after {step}: level {Application.loadedLevel}, GUI.color.a {GUI.color.a:F2}");
	foreach (GameObject gameObject in GameObject.all)
		Console.WriteLine($"  {gameObject.name}: position {gameObject.transform.position} eulerAngles {gameObject.transform.eulerAngles} localScale {gameObject.transform.localScale} material {gameObject.renderer?.material.name ?? "-"}");
}
return 0;
