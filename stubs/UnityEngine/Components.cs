// Stand-in for the UnityEngine components and assets that the game's scripts use: legacy GUI
// (GUITexture, GUIText), UI Text/Image, Animator, renderers and materials, colliders, lights,
// cameras, rigidbodies and audio. Nothing is drawn; audio that plays is printed by clip name.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			foreach (var kv in source.floats) floats[kv.Key] = kv.Value;
		}
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { float v; return floats.TryGetValue(property, out v) ? v : 0f; }
	}

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The viewport position times the screen, widened by the scale about that point, plus the inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed = 1;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		public Material[] sharedMaterials;
		bool ownMaterial, ownMaterials;

		/// <summary>This object's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}

		public Material[] materials
		{
			get
			{
				if (sharedMaterials == null) sharedMaterials = new[] { material };
				if (!ownMaterials) {
					sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m));
					ownMaterials = true;
				}
				return sharedMaterials;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Light : Behaviour { public float intensity = 1; }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main { get { return Engine.MainCamera(); } }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
	}

	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool isKinematic;
		public Vector3 angularVelocity;
		Vector3 torque;

		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(new Vector3(x, y, z)); }
		public void AddRelativeTorque(Vector3 t) { torque += transform.rotation * t; }

		/// <summary>No contacts: torque over mass changes the spin, both drags slow it, the cap holds it.</summary>
		internal void Step(float dt)
		{
			if (isKinematic) {
				angularVelocity = Vector3.zero;
			} else {
				angularVelocity = (angularVelocity + torque / mass * dt) / (1 + dt * (angularDrag + drag));
				if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			}
			torque = Vector3.zero;
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<string> ignored = new HashSet<string>();
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			string key = Math.Min(layer1, layer2) + "/" + Math.Max(layer1, layer2);
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string name)
		{
			switch (name) {
				case "Default": return 0;
				case "Dashboard": return 9;
				default: return -1;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		AudioClip clipValue;
		bool playing;
		public AudioClip clip
		{
			get { return clipValue; }
			set { if (value != clipValue) playing = false; clipValue = value; }
		}
		public bool isPlaying { get { return playing; } }
		public void Play()
		{
			playing = true;
			Engine.Sound(clipValue);
		}
		public void Stop() { playing = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Sound(clip); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class RenderSettings
	{
		public static Material skybox = new Material { name = "Skybox" };
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Sprite sprite; }
}
