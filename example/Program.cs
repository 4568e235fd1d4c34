// The start: registers the scenes, loads scene 0, whose site lock decides where the player goes,
// then does the host's part from standard input, one command a line:
// click X Y, key NAME, wait SECONDS, screen W H, show (draws a frame and prints what is on screen), quit.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Engine.Load(0);
Engine.Step();
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
	var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
	switch (word.Length > 0 ? word[0] : "")
	{
		case "click": Engine.Click(Number(1), Number(2)); break;
		case "key": Engine.Press(word[1]); break;
		case "wait": Engine.Wait(Number(1)); break;
		case "screen": Screen.width = (int)Number(1); Screen.height = (int)Number(2); Engine.Step(); break;
		case "show": Engine.Step(); foreach (var shown in Engine.Show()) Console.WriteLine(shown); break;
		case "quit": Engine.quit = true; break;
		default: Console.WriteLine("Unknown command: " + line); break;
	}
}
