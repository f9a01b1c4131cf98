/*
 * Does the engine's part for the scene that Scene builds: runs frames at a fixed 1/30 s and takes
 * typed commands in place of taps and keys. After each command it tells which windows are open
 * and each text that changed, and the screen's orientation when it changed.
 *   tap OBJECT METHOD [NUMBER]   calls that method of a component on the object, as a button would
 *   key UP|DOWN|LEFT|RIGHT       presses an arrow key in the next frame
 *   mouse down|move|up X Y       moves the pointer, pressing or releasing the right button
 *   scroll OBJECT POSITION       sets a scroll view's vertical position, as a drag would
 *   wait SECONDS                 runs frames
 *   show OBJECT                  prints the object's state
 *   map                          prints the revealed part of the field, P for the player
 *   quit                         quits as the engine does
 * OBJECT is a name, or the end of a path such as CastleWindow/goldText; only a shown object can be
 * tapped or scrolled. A command other than wait, show and map is followed by one frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public sealed class Session {
	public const float Frame = 1f / 30f;
	public readonly Scene scene;
	public bool ended;
	readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
	ScreenOrientation orientation;
	int errors;

	public Session() {
		scene = Scene.Load();
		orientation = Screen.orientation;
	}

	public string Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var output = new StringBuilder();
		try {
			switch (words.FirstOrDefault()) {
				case null: return "";
				case "tap":
					Tap(Shown(words[1]), words[2], words.Skip(3).Select(int.Parse).Cast<object>().ToArray());
					Engine.Step(Frame);
					break;
				case "key":
					Input.PressKey(Enum.Parse<KeyCode>(words[1] + "Arrow", true));
					Engine.Step(Frame);
					break;
				case "mouse":
					var at = new Vector3(Number(words[2]), Number(words[3]), 0);
					if (words[1] == "move") { Input.Mouse(at); }
					else if (words[1] == "down" || words[1] == "up") { Input.Mouse(at, 1, words[1] == "down"); }
					else { throw new ArgumentException("mouse down, move or up"); }
					Engine.Step(Frame);
					break;
				case "scroll":
					var view = Scroll(Shown(words[1]), Number(words[2]));
					Engine.Step(Frame);
					output.AppendLine(Path(view.gameObject) + ": scroll position " + Position(view));
					break;
				case "wait":
					for (int i = (int)Math.Round(Number(words[1]) / Frame); i > 0; i--) { Engine.Step(Frame); }
					break;
				case "show": output.Append(Show(Find(words[1]))); break;
				case "map": output.Append(Map()); break;
				case "quit":
					Engine.Quit();
					ended = true;
					break;
				default: output.AppendLine("commands: tap, key, mouse, scroll, wait, show, map, quit"); break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is InvalidOperationException) {
			output.AppendLine("? " + e.Message);
		}
		return output + Report();
	}

	/// <summary>The open windows, then each text that changed and each error a script threw.</summary>
	public string Report() {
		var output = new StringBuilder("open: ");
		output.AppendLine(string.Join(", ", scene.manager.windows.Where(w => w.gameObject.activeSelf).Select(w => w.gameObject.name)));
		foreach (var text in Engine.Objects.SelectMany(o => o.GetComponents<Text>())) {
			if (shown.TryGetValue(text, out var old) && old == text.text || old == null && text.text == "") { continue; }
			shown[text] = text.text;
			output.AppendLine("  " + Path(text.gameObject) + ": " + text.text.Replace("\n", " | "));
		}
		if (Screen.orientation != orientation) {
			orientation = Screen.orientation;
			output.AppendLine("  screen orientation: " + orientation);
		}
		for (; errors < Engine.Errors.Count; errors++) { output.AppendLine("  error: " + Engine.Errors[errors].Message); }
		return output.ToString();
	}

	public GameObject Find(string name) {
		return Engine.Objects.FirstOrDefault(o => Path(o) == name || Path(o).EndsWith("/" + name))
			?? throw new ArgumentException("no object " + name);
	}

	/// <summary>The object, if it is shown: only a shown object can be tapped or scrolled.</summary>
	GameObject Shown(string name) {
		var o = Find(name);
		if (!o.activeInHierarchy) { throw new ArgumentException(Path(o) + " is not shown"); }
		return o;
	}

	static void Tap(GameObject o, string name, object[] arguments) {
		foreach (var c in o.GetComponents<Component>()) {
			var method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				arguments.Select(a => a.GetType()).ToArray(), null);
			if (method == null) { continue; }
			try {
				method.Invoke(c, arguments);
			} catch (TargetInvocationException e) {
				Engine.Errors.Add(e.InnerException);
			}
			return;
		}
		throw new ArgumentException(o.name + " has no " + name + " for " + arguments.Length + " number(s)");
	}

	/// <summary>Sets the view's position, then calls what the scene hooks to its change.</summary>
	ScrollRect Scroll(GameObject o, float position) {
		var view = o.GetComponent<ScrollRect>() ?? throw new ArgumentException(o.name + " is no scroll view");
		view.verticalNormalizedPosition = position;
		if (scene.scrolled.TryGetValue(view, out var changed)) {
			try {
				changed();
			} catch (Exception e) {
				Engine.Errors.Add(e);
			}
		}
		return view;
	}

	static string Show(GameObject o) {
		var output = new StringBuilder(Path(o) + ": " + (o.activeInHierarchy ? "active" : o.activeSelf ? "hidden by a parent" : "inactive"));
		output.AppendLine(" at " + o.transform.position);
		var image = o.GetComponent<Image>();
		if (image != null) { output.AppendLine(FormattableString.Invariant($"  image {image.sprite?.name ?? "none"}, fill {image.fillAmount:0.##}, alpha {image.color.a:0.##}, scale {o.transform.localScale}")); }
		var animator = o.GetComponent<Animator>();
		if (animator != null) { output.AppendLine("  animator speed " + animator.speed.ToString(CultureInfo.InvariantCulture)); }
		var view = o.GetComponent<ScrollRect>();
		if (view != null) { output.AppendLine("  scroll position " + Position(view)); }
		foreach (var text in Children(o).SelectMany(c => c.GetComponents<Text>())) {
			output.AppendLine("  " + Path(text.gameObject) + ": " + text.text.Replace("\n", " | "));
		}
		return output.ToString();
	}

	string Map() {
		var rmt = scene.rmt;
		var walker = scene.player.GetComponent<MapMovementController>();
		var output = new StringBuilder();
		for (int y = 0; y < rmt.height; y++) {
			var row = new StringBuilder();
			for (int x = 0; x < rmt.width; x++) {
				int i = x + y * rmt.width;
				row.Append(x == walker.x && y == walker.y ? 'P' : !rmt.revealed[i] ? ' ' : ".DV"[rmt.tiles[i]]);
			}
			if (row.ToString().Trim() != "") { output.AppendLine(row.ToString().TrimEnd()); }
		}
		return output.ToString();
	}

	static IEnumerable<GameObject> Children(GameObject o) {
		yield return o;
		for (int i = 0; i < o.transform.childCount; i++) {
			foreach (var child in Children(o.transform.GetChild(i).gameObject)) { yield return child; }
		}
	}

	static string Path(GameObject o) {
		var parent = o.transform.parent;
		return parent == null ? o.name : Path(parent.gameObject) + "/" + o.name;
	}

	static string Position(ScrollRect view) {
		return view.verticalNormalizedPosition.ToString(CultureInfo.InvariantCulture);
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
