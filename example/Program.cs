using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host: starts the game at level 0 and plays it from commands on standard input, one a line.
/// </summary>
static class Program {
	const string Usage = "usage: wait S | mouse X Y | press | release | key NAME | type TEXT | touch ID Began|Moved|Ended|Canceled X Y | show";

	static void Main () {
		var fingers = new Dictionary<int, Vector2>();
		Engine.LevelBuilder = level => {
			Console.WriteLine("level " + level);
			Levels.Build(level);
		};
		Engine.Start(0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (w.Length == 0 ? "" : w[0]) {
				case "wait":
					Frames((int)Math.Round(Number(w[1]) * 60));
					break;
				case "mouse":
					Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
					break;
				case "press":
				case "release":
					Input.mouseHeld = w[0] == "press";
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(w[1], true);
					Input.keysDown.Add(key);
					Input.inputString = key == KeyCode.Backspace ? "\b" : key == KeyCode.Return ? "\n" : "";
					Frames(1);
					break;
				case "type":
					Input.inputString = line.Substring(line.IndexOf("type") + 5);
					Frames(1);
					break;
				case "touch":
					var touch = new Touch { fingerId = int.Parse(w[1]), phase = Enum.Parse<TouchPhase>(w[2], true), position = new Vector2(Number(w[3]), Number(w[4])) };
					if (touch.phase == TouchPhase.Moved && fingers.ContainsKey(touch.fingerId))
						touch.deltaPosition = new Vector2(touch.position.x - fingers[touch.fingerId].x, touch.position.y - fingers[touch.fingerId].y);
					fingers[touch.fingerId] = touch.position;
					Input.touches = new[] { touch };
					Frames(1);
					break;
				case "show":
					foreach (GameObject o in Engine.Scene) {
						GUIText text = o.guiText;
						Console.WriteLine(o.name + " " + o.transform.position + (text != null && text.enabled ? " \"" + text.text + "\"" : "") +
							(o.renderer != null && !o.renderer.enabled ? " hidden" : ""));
					}
					break;
				default:
					Console.WriteLine(Usage);
					break;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine(Usage);
			}
		}
	}

	static float Number (string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
			if (Application.quitCalled) {
				Console.WriteLine("quit");
				Environment.Exit(0);
			}
		}
	}
}
