// Test helper: a clean world (engine, plug-in stand-ins and the game's static fields) with the host's
// scenes, played through the host's own commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Prime31;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	readonly Player player = new Player();
	/// <summary>The game's static fields as their initialisers left them (a type initialiser runs once per process).</summary>
	static readonly Dictionary<FieldInfo, object> initial = Initial();

	static Dictionary<FieldInfo, object> Initial()
	{
		var values = new Dictionary<FieldInfo, object>();
		foreach (var type in typeof(Newmenu).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)) {
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral) values[f] = f.GetValue(null);
		}
		return values;
	}

	static object Fresh(object value)
	{
		var array = value as Array;
		if (array != null) return array.Clone();
		if (value is IList && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	public Game(string scene, params string[] prefs)
	{
		Engine.Reset(null, 1);
		GoogleIAB.Reset();
		PlayGameServices.Reset();
		foreach (var kv in initial) kv.Key.SetValue(null, Fresh(kv.Value));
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
