// Stand-in for the engine's player: points the engine's data paths at Assets/, creates the start
// scene's one object with GameMain on it, runs frames and takes typed commands on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
	static int Main(string[] args)
	{
		string root = Directory.GetCurrentDirectory();
		while (root != null && !Directory.Exists(Path.Combine(root, "Assets")))
			root = Path.GetDirectoryName(root);
		if (root == null)
		{
			Console.Error.WriteLine("no Assets folder above " + Directory.GetCurrentDirectory());
			return 1;
		}
		string assets = Path.Combine(root, "Assets");
		string persistent = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-player");
		Directory.CreateDirectory(persistent);
		EngineHost.SetPaths(assets, Path.Combine(assets, "StreamingAssets"), persistent);
		// The game is built for Android: its channel comes from the app's Android meta-data.
		EngineHost.Platform = RuntimePlatform.Android;

		// The game's scripts, as the player loads them before its first scene.
		System.Reflection.Assembly.Load("Assembly-CSharp");
		// The start scene is not written: its one object, GameMain, is described in Assets/Resources/Scenes/GameMain.prefab.
		GameObject start = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/GameMain"));
		start.name = "GameMain";
		Frames(30);

		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			switch (words[0])
			{
				case "click":
					words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
					if (!UIHost.Click(Find(words, 2)))
						Console.WriteLine("nothing to click at " + words[1]);
					Frames(1);
					break;
				case "drag":
					// "drag PATH X,Y": to a screen point, printing where the object was and where it is now.
					string[] xy = words.Length > 2 ? words[2].Split(',') : new string[0];
					if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
					{
						GameObject go = Find(words, 2);
						Vector3 from = go != null ? go.transform.position : Vector3.zero;
						Console.WriteLine(UIHost.Drag(go, new Vector2(x, y)) ? "dragged " + words[1] + " from " + from + " to " + go.transform.position : "nothing to drag at " + words[1]);
					}
					else if (words.Length < 3 || !UIHost.Drag(Find(words, 2), EngineHost.Find(words[2])))
						Console.WriteLine("nothing to drag from " + words[1] + (words.Length < 3 ? "" : " onto " + words[2]));
					Frames(1);
					break;
				case "type":
					// Without a TEXT the field is cleared. A path holding spaces is the longest start of the line that names an object.
					for (string rest = line.Trim().Substring(4).Trim(), path = rest; path.Contains(' '); path = path.Substring(0, path.LastIndexOf(' ')))
						if (EngineHost.Find(path) != null) { words = new[] { "type", path, rest.Substring(path.Length).Trim() }; break; }
					if (!UIHost.Type(Find(words, 2), words.Length > 2 ? words[2] : ""))
						Console.WriteLine("no input field at " + words[1]);
					Frames(1);
					break;
				case "key":
					EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
					Frames(2);
					break;
				case "link":
					// The app opened from a shared link: the invite SDK hands the link to its subscribers.
					Firebase.Invites.FirebaseInvites.RaiseInviteReceived(new Uri(words[1]));
					Frames(1);
					break;
				case "wait":
					Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
					break;
				case "where":
					// "where PATH": the object's world position and forward direction.
					words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
					GameObject at = Find(words, 2);
					if (at != null)
						Console.WriteLine(words[1] + " at " + Format(at.transform.position) + " facing " + Format(at.transform.forward));
					break;
				case "show":
					foreach (GameObject go in EngineHost.RootObjects())
						Show(go.transform, "");
					break;
				case "quit":
					return 0;
				default:
					Console.WriteLine("commands: click PATH (may hold spaces) | drag PATH PATH|X,Y | type PATH [TEXT] (PATH may hold spaces) | key KEYCODE | link URL | where PATH | wait N | show | quit");
					break;
			}
		}
		return 0;
	}

	/// <summary>The object at the path; one not there yet is waited for up to 150 frames, as a player waits for a screen to come up.</summary>
	static GameObject Find(string[] words, int count)
	{
		if (words.Length < count)
			return null;
		GameObject go = EngineHost.Find(words[1]);
		for (int i = 0; go == null && i < 150 && !EngineHost.QuitRequested; i++)
		{
			Frames(1);
			go = EngineHost.Find(words[1]);
		}
		if (go == null)
			Console.WriteLine("no object at " + words[1]);
		return go;
	}

	/// <summary>Runs frames at the engine's fixed step, in real time, so that network answers can arrive.</summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count && !EngineHost.QuitRequested; i++)
		{
			EngineHost.Step();
			Thread.Sleep((int)(EngineHost.FrameTime * 1000));
		}
	}

	static string Format(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		// GetComponents, not GetComponent: on a placeholder the latter would add the component.
		string text = "";
		InputField[] fields = t.GetComponents<InputField>();
		Text[] labels = t.GetComponents<Text>();
		if (fields.Length > 0)
			text = " [" + fields[0].text + "]";
		else if (labels.Length > 0 && labels[0].text.Length > 0)
		{
			string label = labels[0].text.Replace("\n", "\\n");
			text = " \"" + (label.Length > 120 ? label.Substring(0, 120) + "..." : label) + "\"";
		}
		Toggle[] toggles = t.GetComponents<Toggle>();
		if (toggles.Length > 0 && toggles[0].isOn)
			text += " (on)";
		Slider[] sliders = t.GetComponents<Slider>();
		if (sliders.Length > 0)
			text += " (" + sliders[0].value + "/" + sliders[0].maxValue + ")";
		Console.WriteLine(indent + t.name + text);
		foreach (Transform child in t)
			Show(child, indent + "  ");
	}
}
