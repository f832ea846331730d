/*
 * Splits one input line on spaces and dispatches on its first word to drive the stub engine. The
 * commands run frames, press keys, set axes, call component methods and set fields by reflection,
 * move objects, report collisions and print state. Each command that succeeds ends with
 * Engine.EndFrame, so a level change it asked for is built before the next line is read. Any
 * exception, such as a missing word, a bad number or an unknown name, is caught and printed with
 * the line, so one bad command does not stop the input loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The typed commands that stand in for the player, the UI and the physics engine; README.md lists
/// them.
/// </summary>
public static class Commands {

	/// <summary>
	/// Show walks up the base types one class at a time, so DeclaredOnly keeps an inherited field
	/// from being listed again at each level; NonPublic lets private script fields show too.
	/// </summary>
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// A blank or all-space line has no words, so FirstOrDefault gives null and the line is
			// skipped without ending the frame.
			switch (words.FirstOrDefault()) {
				case null:
					return;
				case "wait":
					// Seconds become whole frames: wait 1 gives 1 / 0.02 = 50 frames and wait 0.5
					// gives 25; the loop stops early once the game quits.
					for (int i = (int)Math.Round(Number(words[1]) / Engine.FrameTime); i > 0 && !Engine.quit; i--) Engine.Frame();
					break;
				case "key":
					// The key is held only until the end of the next frame, because Frame clears
					// Engine.Keys after OnGUI; the name must match a KeyCode member exactly, such
					// as Escape.
					Engine.Keys.Add(Enum.Parse<KeyCode>(words[1]));
					Engine.Frame();
					break;
				case "axis":
					// No frame runs here; the axis keeps this value in every later frame until it
					// is set again.
					Engine.Axes[words[1]] = Number(words[2]);
					break;
				case "click":
					// The optional fourth word is the argument, and every parameter of the method
					// is parsed from that same word.
					Click(Find(words[1]), words[2], words.Skip(3).FirstOrDefault());
					break;
				case "move":
					Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
					break;
				case "set":
					Set(Find(words[1]), words[2], words[3]);
					break;
				case "hit":
					Engine.Collide(Find(words[1]), Find(words[2]));
					break;
				case "show":
					Show(Find(words[1]));
					break;
				case "prefs":
					foreach (KeyValuePair<string, int> pref in PlayerPrefs.prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
					break;
				default:
					throw new ArgumentException("no such command (wait, key, axis, click, move, set, hit, show, prefs)");
			}
			// Makes a LoadLevel asked for by this command, such as one from a clicked button, take
			// effect now; wait and key also pass through it inside Frame.
			Engine.EndFrame();
		} catch (Exception e) {
			Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
		}
	}

	/// <summary>
	/// The loaded scene's object of that name, active or not.
	/// </summary>
	public static GameObject Find (string name) => Engine.Objects.Find(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

	/// <summary>
	/// Invariant culture, so 1.5 is read with a dot on any machine.
	/// </summary>
	static float Number (string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static object Parse (string text, Type type) {
		// A Vector3 is written as x,y,z with no spaces, for example 0,1.5,-2; any other type goes
		// through Convert.ChangeType.
		if (type != typeof(Vector3)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		float[] xyz = text.Split(',').Select(Number).ToArray();
		return new Vector3(xyz[0], xyz[1], xyz[2]);
	}

	// A UI button: the first component of the object that has the method.
	static void Click (GameObject obj, string method, string argument) {
		// Components are searched in the order they were added, and only the first one that has a
		// public method of that name is called.
		foreach (Component component in obj.components) {
			MethodInfo found = component.GetType().GetMethod(method);
			if (found == null) continue;
			found.Invoke(component, found.GetParameters().Select(p => Parse(argument, p.ParameterType)).ToArray());
			return;
		}
		throw new ArgumentException(obj.name + " has no method " + method);
	}

	static void Set (GameObject obj, string typeAndMember, string value) {
		string[] names = typeAndMember.Split('.');
		// The member is written as Type.field, for example Car.speed; the type is matched by its
		// short name and only public fields are found.
		Component component = obj.components.Find(c => c.GetType().Name == names[0]) ?? throw new ArgumentException(obj.name + " has no " + names[0]);
		FieldInfo field = component.GetType().GetField(names[1]) ?? throw new ArgumentException(names[0] + " has no field " + names[1]);
		field.SetValue(component, Parse(value, field.FieldType));
	}

	static void Show (GameObject obj) {
		Console.WriteLine(obj.name + ": active " + obj.activeInHierarchy + ", position " + obj.transform.position + ", forward " + obj.transform.forward + ", scale " + obj.transform.localScale);
		foreach (Component component in obj.components.Where(c => !(c is Transform))) {
			var fields = new List<string>();
			// The walk stops at the engine's base classes, so fields such as enabled or gameObject
			// are left out.
			for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType) {
				fields.AddRange(type.GetFields(Fields).Select(f => f.Name + " " + Text(f.GetValue(component))));
			}
			Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	/// <summary>
	/// String comes before IEnumerable because a string is also enumerable; without that order a
	/// text would print as a list of characters.
	/// </summary>
	static string Text (object value) => value switch {
		null => "null",
		Component component => component.gameObject.name,
		GameObject obj => obj.name,
		string text => text,
		IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]",
		IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
		_ => value.ToString()
	};
}
