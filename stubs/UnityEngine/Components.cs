// A stand-in for the Unity engine, written for this project: the components, assets and services that
// src/, example/ and tests/ use, with only the members they call. Not the engine: there is no physics,
// rendering or audio device here.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer {
		public float time;
	}

	public class PointEffector2D : Behaviour {
	}

	public class CircleCollider2D : Behaviour {
	}

	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce(Vector2 force, ForceMode2D mode) {
			velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
		}
	}

	public struct JointMotor2D {
		public float motorSpeed, maxMotorTorque;
		public override string ToString() => "speed " + motorSpeed + ", torque " + maxMotorTorque;
	}

	public struct JointAngleLimits2D {
		public float min, max;
		public override string ToString() => min + " to " + max;
	}

	public class HingeJoint2D : Behaviour {
		public JointMotor2D motor;
		public JointAngleLimits2D limits;
		public bool useLimits;
	}

	public class Collision2D {
		public Vector2 relativeVelocity;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		/// <summary>There is no audio device: the sound is written as one line.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			Console.WriteLine("sound " + clip.name + " at " + position);
		}
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time => (float)Engine.time;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
