// The host's part of the game: it starts scene 0 of the build list, runs the frames and feeds the
// typed commands of standard input to the engine stand-in, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Host
	{
		static HashSet<string> keysHeld = new HashSet<string>();

		public static void Main()
		{
			Start();
			string line;
			while (!Engine.quit && (line = Console.In.ReadLine()) != null) Command(line, Console.Out);
		}

		public static void Start()
		{
			Engine.levels = new[] { "mainMenu3", "bikeSelection", "sceneNewEnv", "heavyBikeEnvoirment", "endlessMode", "heavybikeGame" };
			Engine.layOut = Scenes.LayOut;
			Engine.quit = false;
			Engine.StartClock();
			Time.timeScale = 1;
			Load(Engine.levels[0]);
		}

		// Loads a level and runs its first frame, so that its screen shows.
		static void Load(string level)
		{
			Engine.Load(level);
			Run(1, null, null);
		}

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
		static int Frames(string seconds) { return (int)Math.Round(Num(seconds) * 60); }

		public static void Command(string line, TextWriter output)
		{
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			switch (w[0])
			{
			case "wait": Run(Frames(w[1]), null, null); break;
			case "tap": Tap(Num(w[1]), Num(w[2])); break;
			case "hold": Run(Frames(w[3]), new Vector2(Num(w[1]), Num(w[2])), null); break;
			case "click":
				GuiCall button = Engine.gui.FindLast(c => c.kind == "button" && c.style == w[1]);
				if (button == null) output.WriteLine("no button " + w[1]);
				else Tap(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
				break;
			case "key": Run(1, null, w[1].ToLowerInvariant()); break;
			case "press":
				keysHeld.Add(w[1].ToLowerInvariant());
				Run(Frames(w[2]), null, w[1].ToLowerInvariant());
				keysHeld.Remove(w[1].ToLowerInvariant());
				break;
			case "tilt": Input.acceleration = new Vector3(Num(w[1]), 0, 0); break;
			case "axis": Input.axes[w[1]] = Num(w[2]); break;
			case "editor": Application.isEditor = w[1] == "on"; break;
			case "load":
				int index;
				Load(int.TryParse(w[1], out index) ? Engine.levels[index] : w[1]);
				break;
			case "show":
				output.WriteLine("scene " + Application.loadedLevelName);
				foreach (GuiCall c in Engine.gui) output.WriteLine("  " + c);
				break;
			case "where":
				string name = line.Trim().Substring(5).Trim();
				GameObject go = Engine.objects.Find(o => o.name == name);
				if (go == null) { output.WriteLine(name + " not found"); break; }
				Animation anim = go.animation;
				output.WriteLine(go.name + " at " + go.transform.position + (go.activeInHierarchy ? " active" : " inactive")
					+ (anim != null && anim.playing != null ? " playing " + anim.playing : ""));
				break;
			default: output.WriteLine("unknown command " + w[0]); break;
			}
			if (Engine.quit) output.WriteLine("quit");
		}

		// The touch and click last one frame, then the touch ends in a frame that shows the result.
		static void Tap(float x, float y)
		{
			Input.click = new Vector2(x, y);
			Run(2, new Vector2(x, y), null);
		}

		// Runs frames with a touch held at a GUI point (it ends on the last frame of several), a key
		// that is down on the first frame, and the click, if any, on the first frame only.
		static void Run(int frames, Vector2? touch, string keyDown)
		{
			for (int i = 0; i < frames && !Engine.quit; i++)
			{
				Input.held = new HashSet<string>(keysHeld);
				Input.down = new HashSet<string>();
				if (i == 0 && keyDown != null) Input.down.Add(keyDown);
				Input.touches = touch.HasValue
					? new[] { new Touch { position = new Vector2(touch.Value.x, Screen.height - touch.Value.y), phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary } }
					: new Touch[0];
				Engine.Frame();
				Input.click = null;
			}
			Input.touches = new Touch[0];
			Input.down = new HashSet<string>();
		}
	}
}
