// Stand-in for the Unity engine's value types, IMGUI, lights, audio and physics messages, which do
// not run here: only the members that the scripts and the host call. Not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		/// <summary>
		/// Steps at most maxDistanceDelta towards target, and lands exactly on it.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			return new Vector3(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta, current.z + dz / distance * maxDistanceDelta);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	/// <summary>
	/// Keeps translation and scale alone: the scripts build it with Quaternion.identity.
	/// </summary>
	public struct Matrix4x4 {
		internal Vector3 position, scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class GUI {
		public static Matrix4x4 matrix;

		/// <summary>
		/// True in the frame in which the host's tap, mapped through the inverse of matrix, lands
		/// inside position.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) =>
			Engine.tap is Vector3 tap && position.Contains(new Vector3((tap.x - matrix.position.x) / matrix.scale.x, (tap.y - matrix.position.y) / matrix.scale.y, 0));

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			Console.WriteLine("GUI draws " + image.name);
		}
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public enum ScaleMode {
		StretchToFill
	}

	public class Light : Behaviour {
		public float range;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play() {
			Console.WriteLine("AudioSource plays " + clip?.name + (loop ? " in a loop" : ""));
		}

		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("AudioSource plays " + clip.name + " once");
		}
	}

	public class Collision {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour {
		/// <summary>
		/// What a click runs: the host binds it, as a scene's On Click list does.
		/// </summary>
		public Action onClick;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}
