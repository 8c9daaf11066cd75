// The start: a console program that does the engine's part for the game's scripts. It builds the scene in code,
// as Unity would load it, runs frames at 60 a second of game time and reads one typed command a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main () {
		Run(Console.In);
	}

	/// <summary>
	/// Time moves only on commands: each command is followed by one frame, wait by as many as its seconds
	/// take.
	/// </summary>
	public static void Run (TextReader input) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene.Build();
		Engine.Frame();
		string line;
		while (!Application.quit && (line = input.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			switch (words.Length == 0 ? "" : words[0]) {
				case "click": Click(words[1]); break;
				case "key": Input.down = words[1] == "escape" ? KeyCode.Escape : KeyCode.None; break;
				case "wait": frames = (int)Math.Round(float.Parse(words[1]) * 60); break;
				case "touch": case "part": Contact(words[1], words[2], words[0] == "touch"); break;
				case "show": Show(); frames = 0; break;
				default: Console.WriteLine("commands: click <Method>, key escape, wait <seconds>, touch <A> <B>, part <A> <B>, show"); frames = 0; break;
			}
			for (int i = 0; i < frames && !Application.quit; i++) {
				Engine.Frame();
			}
		}
	}

	static GameObject[] Active () {
		return Engine.scene.Where(g => g.activeInHierarchy).ToArray();
	}

	/// <summary>
	/// The click NGUI would deliver: a parameter of a component type gets that component from the clicked object.
	/// </summary>
	static void Click (string method) {
		foreach (MonoBehaviour b in Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled)) {
			System.Reflection.MethodInfo m = b.GetType().GetMethod(method);
			if (m != null) {
				Engine.Invoke(b, m, m.GetParameters().Select(p => (object)b.gameObject.GetComponentInChildren(p.ParameterType)).ToArray());
				return;
			}
		}
		Console.WriteLine("nothing to click for " + method);
	}

	static void Contact (string a, string b, bool enter) {
		Func<string, GameObject> find = n => Active().FirstOrDefault(g => (g.name == n || g.name == n + "(Clone)" || g.tag == n) && g.GetComponent<Collider2D>());
		GameObject first = find(a), second = find(b);
		if (first && second) {
			Engine.Contact(first, second, enter);
		} else {
			Console.WriteLine("no colliders for " + a + " and " + b);
		}
	}

	/// <summary>
	/// What the player would see: each active object, then volume, timeScale and the saved prefs.
	/// </summary>
	static void Show () {
		Console.WriteLine("--- show");
		foreach (GameObject g in Active()) {
			string line = string.Format("{0} [{1}] ({2:0.##}, {3:0.##})", g.name, g.tag, g.transform.position.x, g.transform.position.y);
			foreach (Component c in g.GetComponents<Component>()) {
				UILabel label = c as UILabel;
				UITexture texture = c as UITexture;
				UIWidget widget = c as UIWidget;
				UIProgressBar bar = c as UIProgressBar;
				Behaviour behaviour = c as Behaviour;
				line += label ? " \"" + label.text + "\"" : "";
				line += texture && texture.mainTexture ? " tex=" + texture.mainTexture.name : "";
				line += widget && widget.alpha < 1 ? string.Format(" alpha={0:0.##}", widget.alpha) : "";
				line += bar ? string.Format(" value={0:0.##}", bar.value) : "";
				line += behaviour && !behaviour.enabled ? " -" + c.GetType().Name : "";
			}
			Console.WriteLine(line);
		}
		Console.WriteLine("volume {0} timeScale {1}", AudioListener.volume, Time.timeScale);
		Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.Values.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("---");
	}
}

/// <summary>
/// Stands in for the splash's animation: when it ends it sends AnimationDone, as its animation event does.
/// </summary>
public class SplashAnimation : MonoBehaviour {
	public float length = 2;
	void Start () {
		Invoke("End", length);
	}
	void End () {
		SendMessage("AnimationDone");
	}
}
