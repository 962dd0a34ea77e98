/*
 * Drives the game for the tests: Start, Wait and Tap hand over to the Game driver, and the queries
 * find objects by tag or read the entries Game.Shown lists. Menu is built on Start and Playing on
 * Menu, so live play is always reached through the splash's seven seconds and a tap on no button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh: every static of the engine stand-in, the scripts and the
// example back to its first value, and no saved preferences.
public abstract class Play {
	/// <summary>
	/// Each writable static with the value it held when the first test was built; filled once, then
	/// written back before every test.
	/// </summary>
	static List<(FieldInfo field, object value)> first;

	protected Play() {
		if (first == null) {
			first = new List<(FieldInfo, object)>();
			foreach (Assembly assembly in new[] { typeof(Host).Assembly, typeof(GUIController).Assembly, typeof(Game).Assembly }) {
				foreach (Type type in assembly.GetTypes()) {
					// Types with open generic parameters have no single static value to read, so
					// they are passed over.
					if (type.ContainsGenericParameters) continue;
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
						// const and readonly fields are left out, since they cannot be written
						// back through SetValue.
						if (!field.IsLiteral && !field.IsInitOnly) first.Add((field, field.GetValue(null)));
					}
				}
			}
		}
		foreach (var (field, value) in first) field.SetValue(null, value);
		// Deleting the file keeps preferences saved by an earlier test from being read back.
		File.Delete("PlayerPrefs.txt");
	}

	protected static void Start() { Game.Start(); }
	protected static void Wait(float seconds) { Game.Wait(seconds); }
	/// <summary>
	/// Game.Centre gives a nullable point, and .Value throws when the tag has none.
	/// </summary>
	protected static void Tap(string tag) { Game.Tap(Game.Centre(tag).Value); }
	protected static GameObject Find(string tag) { return GameObject.FindGameObjectWithTag(tag); }
	protected static string Text(string tag) { return Find(tag).guiText.text; }
	/// <summary>
	/// An entry matches by its tag alone or by the tag followed by '='.
	/// </summary>
	protected static bool Shows(string tag) { return Game.Shown().Exists(s => s == tag || s.StartsWith(tag + "=")); }
	protected static GameObject Player { get { return Find("PlayerObject"); } }
	protected static GameObject Target { get { return Find("TargetObject"); } }
	protected static T Script<T>() where T : Component {
		return Host.Objects.Select(g => (T)g.GetComponent(typeof(T))).First(c => c != null);
	}

	protected static void Menu() { Start(); Wait(7.1f); }
	protected static void Playing() { Menu(); Game.Tap(Game.nowhere); }

	protected static void Until(Func<bool> done, float seconds) {
		// done is checked before each frame, so stepping stops at the first true; at most seconds
		// / frameTime frames are stepped.
		for (int frame = 0; frame < seconds / Host.frameTime && !done(); frame++) Host.Step();
		Assert.True(done(), "not within " + seconds + " s");
	}

	// A copy of a scene object (a pickup, fog point or obstacle) on the centre lane ahead of the player.
	protected static GameObject Place(string tag, float ahead) {
		GameObject source = Host.Objects.First(g => g.tag == tag);
		Vector3 p = Player.transform.position;
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate(source, new Vector3(0, p.y, p.z + ahead), Quaternion.identity);
		// Activated explicitly, so the copy shows even if its source object is inactive.
		copy.SetActive(true);
		return copy;
	}
}
