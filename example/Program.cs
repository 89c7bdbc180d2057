// The engine's part, second half: reads commands from standard input, one a line, each input delivered in one
// frame, and prints what the game shows. It ends at the end of its input, or when the game quits.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Turns lines of text into engine input and reports what the game shows. Main boots the scenes and
/// passes each line to Run, stopping when input ends or Engine.quit is set. Run picks a command by
/// its first word, its argument count and, for numeric commands, a successful parse. An input
/// command is followed by exactly one Engine.Frame, wait runs frames of its own, and show or an
/// error runs none.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Boot();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Run(line);
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var n = new float[words.Length];
		bool numbers = true;
		// numbers ends true only if every argument after the command word parses, and n[0] is left
		// at 0; for "touch 0 300 300", n is [0, 0, 300, 300].
		for (int i = 1; i < words.Length; i++) numbers &= float.TryParse(words[i], out n[i]);
		switch (words[0])
		{
			case "wait" when words.Length == 2 && numbers:
				// Each frame is 0.02 s, so "wait 7" runs 350 frames, while a negative or tiny wait
				// runs none.
				for (int frames = (int)Math.Round(n[1] / 0.02f); frames > 0 && !Engine.quit; frames--) Engine.Frame();
				return;
			case "click" when words.Length == 2:
				if (!Scenes.buttons.TryGetValue(words[1], out var b) || !b.button.activeSelf || b.panel != null && !b.panel.activeSelf)
				{
					Console.WriteLine("error: no button " + words[1] + " to click");
					return;
				}
				// Selecting the button first lets a handler that reads currentSelectedGameObject
				// see which button was pressed.
				EventSystem.current.currentSelectedGameObject = b.button;
				b.click();
				break;
			case "touch" when words.Length == 4 && numbers:
				Engine.TouchAt((int)n[1], new Vector2(n[2], n[3]));
				break;
			case "lift" when words.Length == 2 && numbers:
				Engine.Lift((int)n[1]);
				break;
			case "mouse" when words.Length == 3 && numbers:
				Input.mousePosition = new Vector3(n[1], n[2], 0);
				break;
			case "press" when words.Length == 1:
				Engine.Press();
				break;
			case "release" when words.Length == 1:
				Engine.Release();
				break;
			case "key" when words.Length == 2 && Enum.TryParse<KeyCode>(words[1], out var key):
				Engine.KeyDown(key);
				break;
			case "show" when words.Length == 1:
				Show();
				return;
			default:
				Console.WriteLine("error: unknown command or name: " + line);
				return;
		}
		Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine($"scene {Application.loadedLevel} {Engine.scenes[Application.loadedLevel].name}, time scale {Time.timeScale}");
		foreach (var o in Engine.Objects)
		{
			if (Scenes.buttons.TryGetValue(o.name, out var b) && b.panel != null && !b.panel.activeSelf) continue;
			var text = o.GetComponent<Text>();
			Console.WriteLine($"  {o.name} {(Vector2)o.transform.position}" + (text != null ? $" \"{text.text}\"" : ""));
		}
	}
}
