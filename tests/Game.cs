// Test helper: a clean world (engine, plug-in stand-ins and the game's static fields) with the host's
// scenes, played through the host's own commands.
using System;
using System.Linq;
using System.Reflection;
using Prime31;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	readonly Player player = new Player();

	public Game(string scene, params string[] prefs)
	{
		Engine.Reset(null, 1);
		GoogleIAB.Reset();
		PlayGameServices.Reset();
		foreach (var type in typeof(Newmenu).Assembly.GetTypes()) {
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null) type.TypeInitializer.Invoke(null, null);
		}
		RenderSettings.skybox = new Material();
		for (int i = 0; i + 1 < prefs.Length; i += 2) {
			int n;
			if (int.TryParse(prefs[i + 1], out n)) PlayerPrefs.SetInt(prefs[i], n); else PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		}
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	/// <summary>Runs each command; returns what came back, one line each.</summary>
	public string Do(params string[] commands)
	{
		return string.Join("\n", commands.Select(player.Run));
	}

	public static GameObject Obj(string name) { return GameObject.Find(name); }
	/// <summary>An object by name, also when inactive.</summary>
	public static GameObject Any(string name) { return Engine.Objects.First(g => g.name == name); }
	public static GUITexture Tex(string name) { return Obj(name).GetComponent<GUITexture>(); }
	public static string Text(string name) { return Obj(name).GetComponent<GUIText>().text; }
	public static bool Shown(string name)
	{
		var t = Obj(name);
		return t != null && t.GetComponent<GUITexture>().isActiveAndEnabled && t.GetComponent<GUITexture>().color.a > 0.01f;
	}
}
