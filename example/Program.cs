// The project's start: does the Unity host's part. It builds the scene, plays it at 50 frames a
// second for the given seconds (10 by default), and prints once a second what the screen would show.
using System;
using System.Globalization;
using UnityEngine;

float seconds = args.Length > 0 ? float.Parse (args[0], CultureInfo.InvariantCulture) : 10f;
var scene = new SurvivalScene ();
PlayerData p = scene.player;
for (int frame = 1; frame <= seconds * 50; frame++) {
	Host.PlayFrame (0.02f);
	if (frame % 50 != 0)
		continue;
	Console.WriteLine ($"--- {frame / 50} s, time of day {scene.game.daynight.timeOfDay:0.00}, score {scene.scoresText.text}");
	foreach (var bar in new[] { p.barHealth, p.barEnergy, p.barFulness, p.barOxygen, p.barWater, p.barWarm })
		Console.Write ($"{bar.name.Substring (3)} {bar.pcur}/{bar.pmax}  ");
	Console.WriteLine ();
	foreach (var bot in new[] { scene.wolf, scene.deer, scene.fish })
		Console.WriteLine (GameObject.Find (bot.name) == null ? $"{bot.name}: gone"
			: $"{bot.name}: {bot.state}, health {bot.healthCurrent}, {bot.currentDistance:0.0} from the player");
	Console.WriteLine ("Journal: " + scene.journalText.text.Replace ("\n", " | "));
}
