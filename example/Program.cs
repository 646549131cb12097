using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The console host: it does the engine's part. It loads scene 0, then runs one typed command a
/// line until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Contains("android")) Application.platform = RuntimePlatform.Android;
		Scenes.Install();
		Application.LoadLevel(0);
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) Run(line, System.Console.Out);
	}

	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : "";
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "load": Application.LoadLevel(int.Parse(rest)); break;
				case "frames":
					foreach (string key in words.Skip(2)) Engine.keys.Add(Enum.Parse<KeyCode>(key));
					if (words.Length > 2) Engine.keyDown = Enum.Parse<KeyCode>(words[2]);
					Frames(int.Parse(words[1]));
					Engine.keys.Clear();
					break;
				case "touch":
					Engine.touches = 1;
					Frames(int.Parse(rest));
					Engine.touches = 0;
					break;
				case "tilt": Input.acceleration = new Vector3(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture), 0, 0); break;
				case "click":
					GameObject target = GameObject.Find(string.Join(" ", words.Skip(1).SkipLast(1)));
					if (target == null) output.WriteLine("no such object");
					else target.SendMessage(words.Last());
					break;
				case "gui":
					Engine.guiClick = rest;
					Frames(1);
					break;
				case "show": Show(rest, output); break;
				default: output.WriteLine("commands: load N | frames N [KEY...] | touch N | tilt X | click OBJECT MESSAGE | gui CAPTION | show [NAME]"); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is System.Collections.Generic.KeyNotFoundException)
		{
			output.WriteLine("bad command: " + e.Message);
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>What the screen shows, or one object's place, rotation, state, renderer, sound and children.</summary>
	static void Show(string name, TextWriter output)
	{
		if (name != "")
		{
			GameObject o = Engine.objects.Find(g => g.name == name);
			if (o == null) output.WriteLine("no such object");
			else output.WriteLine(name + " at " + o.transform.position + " rotation " + o.transform.rotation + (o.activeInHierarchy ? " active" : " inactive")
				+ (o.renderer == null ? "" : o.renderer.enabled ? ", renderer on" : ", renderer off")
				+ (o.audio == null ? "" : (o.audio.isPlaying ? ", sound playing" : ", sound stopped") + (o.audio.mute ? " muted" : ""))
				+ ", children: " + string.Join(", ", o.transform.Cast<Transform>().Select(t => t.name)));
			return;
		}
		foreach (GameObject o in Engine.objects.Where(g => g.activeInHierarchy))
		{
			if (o.GetComponent<UILabel>() != null) output.WriteLine(o.name + ": " + o.GetComponent<UILabel>().text);
			if (o.GetComponent<GUIText>() != null) output.WriteLine(o.name + ": " + o.GetComponent<GUIText>().text);
			if (o.GetComponent<UIFilledSprite>() != null) output.WriteLine(o.name + ": fill " + o.GetComponent<UIFilledSprite>().fillAmount.ToString("0.00"));
		}
		foreach (string drawn in Engine.guiDrawn) output.WriteLine(drawn);
	}
}
