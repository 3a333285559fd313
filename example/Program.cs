// Unity's part: loads scene 0 of the build list, runs the frames and delivers taps and the back key,
// one typed command a line, and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Each frame advances the game clock by this many seconds times Time.timeScale; "wait 1.5"
	/// runs Math.Round(1.5 / 0.1) = 15 frames, labelled +0.1s up to +1.5s.
	/// </summary>
	const float FrameLength = 0.1f;
	static Dictionary<string, string> before = new Dictionary<string, string>();

	static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		// Engine.Load has already set Scenes.Loaded for scene 0, so this prints the scene and runs
		// its first frame.
		Step("");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "wait" && w.Length == 2 && double.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double s))
			{
				// A negative or very small wait rounds to no frames, and a quit requested by the
				// game stops the loop early.
				for (int f = 1; f <= Math.Round(s / FrameLength) && !Engine.Quit; f++)
				{
					Step((f * FrameLength).ToString("+0.#", CultureInfo.InvariantCulture) + "s ");
				}
				continue;
			}
			if (w[0] == "back") Engine.Press(KeyCode.Escape);
			else if (w[0] == "online") Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			else if (w[0] == "offline") Application.internetReachability = NetworkReachability.NotReachable;
			else Tap(w);
			// Every other command is followed by one frame, which is when a pressed key is seen
			// and a requested load happens.
			Step("");
		}
	}

	/// <summary>Taps what the scene wires to Type.method, with a number where the method takes one.</summary>
	static void Tap(string[] w)
	{
		string[] name = w[0].Split('.');
		if (name.Length != 2) { Console.WriteLine("unknown command: " + w[0]); return; }
		MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == name[0]);
		if (target == null) { Console.WriteLine("nothing of type " + name[0] + " on screen"); return; }
		MethodInfo method = target.GetType().GetMethod(name[1]);
		// Each word after the command must be an integer: any other word becomes null and the
		// whole command is rejected, as is a count that differs from the method's parameter count.
		object[] args = w.Skip(1).Select(a => int.TryParse(a, out int n) ? (object)n : null).ToArray();
		if (method == null || method.GetParameters().Length != args.Length || args.Contains(null))
		{
			Console.WriteLine("unknown command: " + string.Join(" ", w));
			return;
		}
		// An exception thrown by the game method is printed by its type and message, and the loop
		// goes on.
		try { method.Invoke(target, args); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
	}

	/// <summary>Runs a frame and prints what changed; after a load, the new scene and its first frame.</summary>
	static void Step(string at)
	{
		// A load made outside a frame is reported without running another frame first.
		if (!Scenes.Loaded) Engine.Frame(FrameLength);
		if (Scenes.Loaded)
		{
			Scenes.Loaded = false;
			Console.WriteLine(at + "scene " + Application.loadedLevel + " " + Engine.BuildList[Application.loadedLevel].name + " loaded; shown: "
				+ string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
			// The baseline is taken before the new scene's first frame, so what Start changes is
			// printed, and nothing is compared with the old scene.
			before = Snapshot();
			Engine.Frame(FrameLength);
		}
		Dictionary<string, string> now = Snapshot();
		foreach (KeyValuePair<string, string> p in now)
		{
			// Only keys present in both snapshots are compared, so objects created during the
			// frame print nothing.
			if (before.TryGetValue(p.Key, out string was) && was != p.Value) Console.WriteLine(at + p.Key + ": " + p.Value);
		}
		before = now;
	}

	static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		foreach (GameObject o in Engine.Objects)
		{
			// Objects with the same name share keys, and the later one in Engine.Objects wins;
			// activeSelf means a child hidden only by its parent still reads shown.
			s[o.name] = o.activeSelf ? "shown" : "hidden";
			foreach (Behaviour c in o.GetComponents<Behaviour>())
			{
				if (c is Text t) s[o.name + " text"] = t.text;
				else if (c is Image i) s[o.name + " fill"] = i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
				else if (c is Button b) s[o.name + " interactable"] = b.interactable.ToString();
				else s[o.name + " " + c.GetType().Name] = c.enabled ? "enabled" : "disabled";
			}
		}
		return s;
	}
}
