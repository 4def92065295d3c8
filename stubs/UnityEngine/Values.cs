// Plain stand-in for the Unity engine, with no rendering, sound or real physics: values, time, input
// that play/ sets from typed commands, and the log.
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => System.FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	// Holds its rotation as Euler angles in degrees, as set.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;

		public static float Floor(float f) => System.MathF.Floor(f);
		public static int FloorToInt(float f) => (int)System.MathF.Floor(f);
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
	}

	public static class Time {
		public static float deltaTime = 0.02f, time;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		// The buttons pressed since the last frame.
		public static HashSet<int> pressed = new HashSet<int>();

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Application {
		// The scene that play/ loads at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel(string name) => levelToLoad = name;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AnimationState {
		public float length, speed = 1;
	}

	// Plays nothing: Play makes a clip the current one, given by the scene with its length.
	public class Animation : Component {
		public string playing;
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states[name];

		public void Play(string animation) => playing = animation;
	}

	// A name and no sound data: a blank placeholder.
	public class AudioClip {
		public string name;
	}

	// Makes no sound: Play keeps the clip it last played.
	public class AudioSource : Component {
		public AudioClip clip, played;
		public float volume = 1;

		public void Play() => played = clip;
	}

	public class ParticleSystem : Component {
		public bool played;

		public void Play() => played = true;
	}
}
