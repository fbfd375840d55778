// Drives the game as a player would: the example host's scene layouts and typed commands, with
// saved prefs in a file of the test's own.
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected Play()
	{
		PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		PlayerPrefs.Reload();
		UnityEngine.Random.seed = 1;
		Engine.errors = 0;
		Application.isEditor = false;
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Host.Start();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.filePath);
		Assert.Equal(0, Engine.errors);
	}

	// Runs typed commands and returns what they print.
	protected static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { foreach (string command in commands) Host.Command(command, output); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	// Keeps a finger (and a second one, if given) down at a GUI point for some seconds, so that a
	// test can look at the game while the button is still held. The fingers then leave the screen
	// between two frames, as a lift between fixed steps does, with no Ended touch.
	protected static void FingerDown(float x, float y, float seconds, Vector2? other = null)
	{
		int frames = 0;
		FingerDown(x, y, () => ++frames > (int)(seconds * 60), other);
	}
	protected static void FingerDown(float x, float y, Func<bool> enough, Vector2? other = null)
	{
		for (int i = 0; !enough(); i++)
		{
			Assert.True(i < 60 * 60, "held a minute");
			TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary;
			Input.touches = new[] { new Touch { position = new Vector2(x, UnityEngine.Screen.height - y), phase = phase } };
			if (other.HasValue)
				Input.touches = new[] { Input.touches[0], new Touch { position = new Vector2(other.Value.x, UnityEngine.Screen.height - other.Value.y), phase = phase } };
			Engine.Frame();
		}
		Input.touches = new Touch[0];
	}

	// Plays on until the game reaches a state, a twentieth of a second at a time.
	protected static void WaitUntil(Func<bool> reached, float seconds)
	{
		for (float t = 0; !reached(); t += 0.05f)
		{
			Assert.True(t < seconds, "not reached in " + seconds + " s");
			Do("wait 0.05");
		}
	}

	// Tilts the phone until the bike is at a place across the road.
	protected static void SteerTo(GameObject bike, float x)
	{
		float side = Math.Sign(x - bike.transform.position.x);
		Do(side < 0 ? "tilt -0.5" : "tilt 0.5");
		WaitUntil(() => (x - bike.transform.position.x) * side <= 0, 5);
		Do("tilt 0");
	}

	// Steered next to the rival alongside, the rider takes its blows: a wobble for the first two of
	// each three, a crash that stops the bike for the third and the sixth, and death at the ninth.
	// After each crash the boost, once the meter holds four levels, brings the bike back beside the
	// rival: the finger lifts, with a touch elsewhere that the boost reads at a fixed step, when the
	// rival is the given distance ahead.
	protected static void TakeNineBlows(GameObject bike, GameObject rival, GUIStyle meter, Func<bool> crashed, float lift)
	{
		for (int round = 1; round <= 3; round++)
		{
			for (int blow = 1; blow <= 2; blow++)
			{
				WaitUntil(() => bike.animation.playing == "unstable", 10);
				Assert.False(crashed());
				WaitUntil(() => bike.animation.playing != "unstable", 1);
			}
			WaitUntil(() => crashed() || bike.animation.playing == "unstable", 2);
			Assert.True(crashed());
			if (round == 3) break;
			Assert.Equal("survive", bike.animation.playing);
			float z = bike.transform.position.z;
			Do("wait 1");
			Assert.Equal(z, bike.transform.position.z);
			Do("wait 1.1");
			Assert.False(crashed());
			WaitUntil(() => Level(meter) >= 4, 60);
			FingerDown(104, 480, () => rival.transform.position.z - bike.transform.position.z < lift);
			Do("hold 300 300 0.1");
		}
		Assert.Equal("death", bike.animation.playing);
	}

	// The level the boost meter shows.
	protected static int Level(GUIStyle meter)
	{
		string name = meter.normal.background.name;
		return name == "boostempty" ? 0 : int.Parse(name.Substring(5));
	}

	protected static string Shown() { return Do("show"); }
	protected static GameObject Get(string name) { return Engine.objects.Find(o => o.name == name); }
	protected static T Get<T>(string name) where T : Component { return Get(name).GetComponent<T>(); }

	// Loads a level as the menus would after setting its prefs.
	protected static void Start(string level, string pref = null, int value = 0)
	{
		if (pref != null) PlayerPrefs.SetInt(pref, value);
		Do("load " + level);
	}
}
