// The host's input: turns one typed command into frames of the engine stand-in with the pointer, keys,
// touches and contacts that a person's hand or the train would give, and returns what the game printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	public const float FrameTime = 1f / 30f;
	public const string Train = "Train (1)";

	/// <summary>Runs one command line; returns the game's output meanwhile, folded, or the command's own answer.</summary>
	public string Run(string line)
	{
		string[] w = Words(line);
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		int start = Engine.Output.Count;
		string answer;
		try {
			answer = Do(w);
		} catch (FormatException) {
			answer = "? " + Usage;
		} catch (IndexOutOfRangeException) {
			answer = "? " + Usage;
		}
		var said = Fold(Engine.Output.Skip(start).ToList());
		return string.Join("\n", said.Concat(answer == null ? new string[0] : new[] { answer }));
	}

	public const string Usage = "commands: wait S | click NAME | hold NAME S | drag NAME X Y | key Escape | enter NAME [BY] | stay NAME S [BY] | exit NAME [BY] | touch NAME [BY] | show | prefs [KEY...] | quit";

	string Do(string[] w)
	{
		switch (w[0]) {
			case "wait": Frames(Seconds(w[1])); return null;
			case "click": return Press(w[1], 0);
			case "hold": return Press(w[1], Seconds(w[2]));
			case "drag": return Drag(w[1], Num(w[2]), Num(w[3]));
			case "key":
				KeyCode k;
				if (!Enum.TryParse(w[1], true, out k)) return "? no key " + w[1];
				Engine.KeysDown.Add(k);
				Frames(1);
				return null;
			case "enter": case "exit": case "stay": case "touch": return Contact(w);
			case "show": return Show();
			case "prefs": return Prefs(w.Skip(1).ToArray());
			default: return "? " + Usage;
		}
	}

	static string[] Words(string line)
	{
		var words = new List<string>();
		var sb = new StringBuilder();
		bool quoted = false;
		foreach (char c in line.Trim() + " ") {
			if (c == '"') { quoted = !quoted; continue; }
			if (char.IsWhiteSpace(c) && !quoted) {
				if (sb.Length > 0) words.Add(sb.ToString());
				sb.Clear();
			} else sb.Append(c);
		}
		return words.ToArray();
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static int Seconds(string s) { return Math.Max(1, (int)Math.Round(Num(s) / FrameTime)); }

	/// <summary>The triggers each mover is inside: from the frame after it enters until it leaves, OnTriggerStay each step.</summary>
	readonly List<KeyValuePair<GameObject, GameObject>> inside = new List<KeyValuePair<GameObject, GameObject>>();

	/// <summary>Runs n frames; while time runs, every mover inside a trigger stays in it.</summary>
	public void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++) {
			inside.RemoveAll(p => !p.Key || !p.Value || !p.Key.activeInHierarchy || !p.Value.activeInHierarchy);
			if (Time.timeScale > 0) foreach (var p in inside) Engine.Trigger(p.Key, p.Value, "Stay");
			Engine.Frame(FrameTime);
		}
	}

	/// <summary>An active object by name, or by a path such as "SignalSet/SignalCrossingLevelfail".</summary>
	public static GameObject Find(string name) { return GameObject.Find(name); }

	string Press(string name, int frames)
	{
		var go = Find(name);
		if (go == null) return "? no active object '" + name + "'";
		if (go.GetComponent<levelselectionvijay>() != null) {
			go.SendMessage("ButtonLevel");
			Frames(1);
			return null;
		}
		var tex = go.GetComponent<GUITexture>();
		if (tex == null) return "? '" + name + "' is not a button";
		Engine.Pointer = tex.GetScreenRect().center;
		Engine.PointerDown = true;
		Frames(Math.Max(1, frames));
		Engine.PointerDown = false;
		Frames(1);
		return null;
	}

	/// <summary>A touch on the object slid to the viewport point; the touch also moves and presses the mouse.</summary>
	string Drag(string name, float x, float y)
	{
		var go = Find(name);
		var tex = go == null ? null : go.GetComponent<GUITexture>();
		if (tex == null) return "? no active button '" + name + "'";
		Vector2 from = tex.GetScreenRect().center, to = new Vector2(x * Screen.width, y * Screen.height);
		const int steps = 10;
		for (int i = 0; i <= steps; i++) {
			var p = new Vector2(from.x + (to.x - from.x) * i / steps, from.y + (to.y - from.y) * i / steps);
			Engine.Touches.Add(new Touch { position = p, phase = i == 0 ? TouchPhase.Began : i == steps ? TouchPhase.Ended : TouchPhase.Moved });
			Engine.Pointer = p;
			Engine.PointerDown = true;
			Frames(1);
		}
		Engine.PointerDown = false;
		Frames(1);
		return null;
	}

	string Contact(string[] w)
	{
		bool stay = w[0] == "stay";
		var target = Find(w[1]);
		string byName = w.Length > (stay ? 3 : 2) ? w[stay ? 3 : 2] : Train;
		var by = Find(byName);
		if (target == null) return "? no active object '" + w[1] + "'";
		if (by == null) return "? no active object '" + byName + "'";
		var pair = new KeyValuePair<GameObject, GameObject>(by, target);
		bool isInside = inside.Contains(pair);
		if (w[0] == "touch") Engine.Collide(by, target);
		else if (w[0] == "exit") { inside.Remove(pair); Engine.Trigger(by, target, "Exit"); }
		else if (!isInside) Engine.Trigger(by, target, "Enter");
		Frames(1);
		if ((w[0] == "enter" || stay) && !isInside) inside.Add(pair);
		if (stay) Frames(Seconds(w[2]) - 1);
		return null;
	}

	/// <summary>The scene and the camera, then every visible GUITexture (name, texture, screen rect, alpha), GUIText and UI element.</summary>
	public static string Show()
	{
		var sb = new StringBuilder("scene " + Engine.SceneName + (Time.timeScale == 0 ? " (time frozen)" : ""));
		if (Camera.main) sb.Append("\n  camera at ").Append(Camera.main.transform.position);
		var screen = new Rect(0, 0, Screen.width, Screen.height);
		foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy)) {
			var tex = go.GetComponent<GUITexture>();
			if (tex != null && tex.enabled && tex.color.a > 0.01f && Overlaps(tex.GetScreenRect(), screen))
				sb.Append("\n  ").Append(go.name).Append(tex.texture && tex.texture.name != go.name ? " [" + tex.texture.name + "] " : " ")
					.Append(tex.GetScreenRect()).Append(" alpha ").Append(tex.color.a.ToString("0.##", CultureInfo.InvariantCulture));
			var text = go.GetComponent<GUIText>();
			Vector3 at = go.transform.position;
			if (text != null && text.enabled && text.text.Length > 0 && at.x >= 0 && at.x <= 1 && at.y >= 0 && at.y <= 1)
				sb.Append("\n  ").Append(go.name).Append(": ").Append(text.text.Replace("\n", " / "));
			var image = go.GetComponent<Image>();
			if (image != null) {
				var anim = go.GetComponent<Animator>();
				var label = go.transform.childCount > 0 ? go.transform.GetChild(0).GetComponent<Text>() : null;
				sb.Append("\n  ").Append(go.name).Append(" [").Append(label != null ? label.text : "").Append("] ")
					.Append(image.sprite ? image.sprite.name : "plain").Append(anim != null && anim.speed > 0 ? ", animated" : "");
			}
		}
		return sb.ToString();
	}

	static bool Overlaps(Rect a, Rect b) { return a.xMax > b.xMin && a.xMin < b.xMax && a.yMax > b.yMin && a.yMin < b.yMax; }

	static string Prefs(string[] keys)
	{
		var all = keys.Length > 0 ? keys : Engine.PrefKeys().ToArray();
		return string.Join("\n", all.Select(k => "  " + k + " = " + (PlayerPrefs.HasKey(k) ? PlayerPrefs.GetString(k, PlayerPrefs.GetInt(k).ToString()) : "(none)")));
	}

	/// <summary>Runs of one line, or of one block of up to 8 lines that each frame prints again, fold into one with a count.</summary>
	public static List<string> Fold(List<string> lines)
	{
		var said = new List<string>();
		int i = 0;
		while (i < lines.Count) {
			int bestP = 1, bestK = 1;
			for (int p = 1; p <= 8 && i + 2 * p <= lines.Count; p++) {
				int k = 1;
				while (i + (k + 1) * p <= lines.Count && Enumerable.Range(0, p).All(j => lines[i + k * p + j] == lines[i + j])) k++;
				if (k > 1 && k * p > bestK * bestP) { bestP = p; bestK = k; }
			}
			string block = string.Join(" | ", lines.Skip(i).Take(bestP));
			said.Add("  " + block + (bestK > 1 ? "  (x" + bestK + ")" : ""));
			i += bestP * bestK;
		}
		return said;
	}
}
