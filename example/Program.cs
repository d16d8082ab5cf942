// The host's part of the engine: reads commands, one a line, from standard input or from the file
// named as the argument, and plays them as Unity would deliver frames, clicks, keys, touches and
// contacts. Each command prints what it did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program {

	public const float Frame = 0.02f;

	public static int Main (string[] args) {
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null) {
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			try {
				Console.WriteLine(Run(line.Trim()));
			} catch (Exception e) {
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
		return 0;
	}

	/// <summary>
	/// Plays one command and answers what it did, with any level a script asked for.
	/// </summary>
	public static string Run (string line) {
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// An object's name may hold spaces ("Main Camera"): the words that make a scene object are
		// joined back into one.
		for (int i = 1; i < w.Length - 1; i++) {
			string joined = w[i] + " " + w[i + 1];
			if (Scenes.Find(joined)) {
				List<string> words = new List<string>(w);
				words[i] = joined;
				words.RemoveAt(i + 1);
				w = words.ToArray();
			}
		}
		string said = Play(w, line);
		string level = Application.requestedLevel;
		Application.requestedLevel = null;
		if (level != null) {
			said += "\nlevel asked for: " + level;
			said += Open(level) ? ", loaded" : " (holds no scripts of this project; not loaded)";
		}
		return said;
	}

	static string Play (string[] w, string line) {
		switch (w[0]) {
		case "load":
			string level = line.Substring(5).Trim();
			return Open(level) ? "loaded " + level : "no scene " + level + " in this example";
		case "pref":
			PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
			return w[1] + " = " + w[2];
		case "prefs":
			StringBuilder all = new StringBuilder();
			foreach (var p in PlayerPrefs.All()) all.Append(p.Key + " = " + p.Value + "\n");
			return all.ToString().TrimEnd();
		case "run":
			int frames = (int)Math.Round(float.Parse(w[1]) / Frame);
			for (int i = 0; i < frames; i++) Engine.Step(Frame);
			return "ran " + frames + " frames, time " + Time.time.ToString("F2") + " s";
		case "click":
			return Click(Object(w[1]), w[2]);
		case "key":
			Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			Engine.Step(Frame);
			Input.keysDown.Clear();
			return "pressed " + w[1];
		case "axis":
			Input.axes[w[1]] = float.Parse(w[2]);
			return w[1] + " axis at " + w[2];
		case "touch":
			Touch touch = new Touch();
			touch.phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1]);
			touch.position = new Vector2(float.Parse(w[2]), 0f);
			Input.touches = new Touch[] { touch };
			Engine.Step(Frame);
			Input.touches = new Touch[0];
			return "touch " + w[1] + " at " + w[2];
		case "trigger":
			Object(w[1]).SendMessage("OnTriggerEnter", Object(w[2]).collider);
			return w[1] + " entered by " + w[2];
		case "hit":
			Object(w[1]).SendMessage("OnCollisionEnter", new Collision(Object(w[2]).collider));
			return w[1] + " hit by " + w[2];
		case "leave":
			Object(w[1]).SendMessage("OnCollisionExit", new Collision(Object(w[2]).collider));
			return w[1] + " left by " + w[2];
		case "move":
			Object(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
			return w[1] + " at " + Object(w[1]).transform.position;
		case "velocity":
			Object(w[1]).rigidbody.velocity = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
			return w[1] + " moving at " + Object(w[1]).rigidbody.velocity;
		case "ground":
			foreach (WheelCollider wheel in Object(w[1]).transform.Find("Collider").GetComponentsInChildren<WheelCollider>()) {
				wheel.isGrounded = bool.Parse(w[2]);
			}
			return w[1] + " wheels on the ground: " + w[2];
		case "show":
			return w.Length > 2 ? w[1] + " " + w[2] + " = " + Text(Member(Object(w[1]), w[2])) : Show(Object(w[1]));
		}
		return "unknown command " + w[0];
	}

	/// <summary>
	/// Builds the level, where the example has it, and runs its first frame so that its scripts start.
	/// </summary>
	static bool Open (string level) {
		if (!Scenes.Load(level)) return false;
		Engine.Step(Frame);
		return true;
	}

	static GameObject Object (string path) {
		GameObject go = Scenes.Find(path);
		if (!go) throw new ArgumentException("no object " + path);
		return go;
	}

	static string Click (GameObject go, string method) {
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			if (m != null) {
				m.Invoke(b, null);
				return "clicked " + b.GetType().Name + "." + method;
			}
		}
		return "no button " + method + " on " + go.name;
	}

	static string Show (GameObject go) {
		return go.name + ": active " + go.activeSelf + ", tag " + go.tag + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles + ", scale " + go.transform.localScale;
	}

	/// <summary>
	/// A field or property, by a dotted path that starts at a component type or at a member of one
	/// of the object's components (for example Timer.HITCOUNT, or GameoverMenu.enabled).
	/// </summary>
	static object Member (GameObject go, string path) {
		string[] parts = path.Split('.');
		object at = null;
		int first = 0;
		foreach (Component c in go.GetComponents<Component>()) {
			if (c.GetType().Name == parts[0]) {
				at = c;
				first = 1;
				break;
			}
			if (at == null && Get(c, parts[0], out object found)) at = c;
		}
		if (at == null) throw new ArgumentException("no member " + path + " on " + go.name);
		for (int i = first; i < parts.Length; i++) {
			if (!Get(at, parts[i], out at)) throw new ArgumentException("no member " + parts[i] + " in " + path);
		}
		return at;
	}

	static bool Get (object owner, string name, out object value) {
		value = null;
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (Type t = owner.GetType(); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
			if (f != null) {
				value = f.GetValue(owner);
				return true;
			}
			PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
			if (p != null) {
				value = p.GetValue(owner);
				return true;
			}
		}
		return false;
	}

	static string Text (object value) {
		if (value is UnityEngine.Object && !(value is Component)) return ((UnityEngine.Object)value).name;
		if (value is Component) return ((Component)value).gameObject.name;
		if (value is string) return "\"" + value + "\"";
		if (value is IEnumerable) {
			StringBuilder list = new StringBuilder();
			foreach (object item in (IEnumerable)value) list.Append((list.Length > 0 ? ", " : "") + Text(item));
			return "[" + list + "]";
		}
		if (value is float) return ((float)value).ToString("0.##");
		return value == null ? "null" : value.ToString();
	}
}
