/*
 * Drives the game from the console: scene 0 is loaded and given one zero-length frame so its
 * scripts start. Each later line is either a click or keys held for some game time, and the scene
 * is printed after every accepted command, until input ends or a script quits.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The host: starts the game at scene 0, then reads commands, one a line, and prints the scene after each.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Engine.Load(0);
Engine.Frame(0);
Show();
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 2 && words[0] == "click")
	{
		if (!Scenes.Click(words[1])) Console.WriteLine($"refused: no button {words[1]} is shown in this scene");
	}
	else if (words.Length == 2 && (words[0] == "-" || words[0].ToUpper().All("WASD".Contains)) && float.TryParse(words[1], out float seconds))
	{
		// A "-" has no letters, so no key is held and time just passes; "WD 1" holds W and D for
		// fifty 0.02 s frames.
		foreach (char key in words[0].ToUpper().Where(char.IsLetter)) Input.held.Add(Enum.Parse<KeyCode>(key.ToString()));
		Scenes.Play(seconds);
		Input.held.Clear();
	}
	else
	{
		Console.WriteLine("commands: KEYS SECONDS (keys W A S D or -, e.g. D 1.5) or click NAME");
		continue;
	}
	Show();
}
if (Application.quit) Console.WriteLine("The game has quit.");

static void Show()
{
	// A scene load never resets Time.time, so it counts from the first start.
	Console.WriteLine($"scene {Application.loadedLevel}, time {Time.time:0.00}");
	foreach (var o in Engine.objects)
	{
		var parts = new[] {
			o.GetComponent<Image>() is Image bar ? $"fill {bar.fillAmount:0.00}" : null,
			o.GetComponent<GGJgameManager>() is GGJgameManager manager ? $"highTime {manager.highTime:0.00}" : null,
			o.GetComponent<Animator>() is Animator anim ? (anim.GetBool("walking") ? "walking" : "not walking") : null,
			o.GetComponent<AudioSource>() is AudioSource sound ? (sound.enabled ? "sound on" : "sound off") : null,
			o.GetComponent<Text>() is Text page ? (page.enabled ? "shown" : "hidden") : null,
			o.activeSelf ? null : "hidden" };
		Vector3 p = o.transform.position;
		Console.WriteLine($"  {o.name} ({p.x:0.00}, {p.y:0.00}) {string.Join(", ", parts.Where(part => part != null))}".TrimEnd());
	}
}
