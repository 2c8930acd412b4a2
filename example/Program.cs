// Does the engine's part: builds the scene that the scripts expect and plays typed input through them,
// one command a line, until the input ends (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// NewScene inside Build clears every object and sets the clock to zero, so a run always starts
// from this scene alone.
StuntScene.Build();
string line;
while ((line = Console.ReadLine()) != null) {
	// RemoveEmptyEntries lets several spaces separate words, and a blank line gives an empty
	// array, which is skipped.
	string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (a.Length > 0) {
		try {
			Console.WriteLine(StuntScene.Run(a));
		} catch (Exception e) {
			// A bad command prints one line and the loop carries on. A method called by
			// reflection, as SendMessage does, wraps the script's exception in
			// TargetInvocationException, so the inner message is shown when there is one.
			Console.WriteLine("cannot do '" + line + "': " + (e.InnerException ?? e).Message);
		}
	}
}

/// <summary>
/// Builds the scene from scratch and drives it from typed words. Build gives each object a unique
/// name, because Run, the tests and GameObject.Find all look objects up by name. Run either steps
/// the frame loop or acts on one named object by sending a message, moving it or setting a field.
/// Show walks an object and its children recursively, printing each component's public fields and
/// properties through Format.
/// </summary>
public static class StuntScene {
	/// <summary>Empties the stand-in's scene and builds this one, with the inspector's values.</summary>
	public static void Build() {
		Engine.NewScene();
		// The charges receive this object as EffectPrefab, and Instantiate copies it, with its
		// components, into the object named explosion(Clone) that the tests look for.
		Transform explosion = Place(new GameObject("explosion"), 1000, 1000);
		explosion.gameObject.AddComponent<ExplosionEffect>();
		// FlipScorer receives this as znach, and the tests expect a marker(Clone) once a flip
		// counts.
		Transform marker = Place(new GameObject("marker"), -1000, 1000);

		GameObject stickman = new GameObject("stickman");
		stickman.AddComponent<stikma>().MotorSpeed = 300;
		// Children keep the order they are parented in: 0 head, 1 body, 2 pelvis, then limb3 to
		// limb10, each of these with a HingeJoint2D. The GetChild indices below and the tests'
		// joints 3 and 6 to 10 depend on this order.
		for (int i = 0; i < 11; i++) {
			GameObject part = new GameObject(i < 3 ? new[] { "head", "body", "pelvis" }[i] : "limb" + i);
			part.transform.parent = stickman.transform;
			if (i > 2) {
				part.AddComponent<HingeJoint2D>();
			}
		}
		GameObject head = stickman.transform.GetChild(0).gameObject;
		head.tag = "Player";
		Place(head, 0, 1.5f);
		head.AddComponent<SpriteRenderer>();
		head.AddComponent<Rigidbody2D>();
		shock s = head.AddComponent<shock>();
		s.shocktrue = true;
		s.shockcol = Color.red;
		s.normcol = Color.white;
		s.shocksoundl = new AudioClip { name = "shock" };
		GameObject body = stickman.transform.GetChild(1).gameObject;
		body.tag = "Player";
		Place(body, 0, 0.5f);
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<FlipScorer>().znach = marker;
		GameObject trail = new GameObject("trail");
		trail.transform.parent = body.transform;
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<trailrendstikman>();

		GameObject flip = new GameObject("flip");
		flip.AddComponent<commonbt>().game = true;
		GameObject panel = new GameObject("panel");
		panel.transform.parent = flip.transform;
		// The tests read the flip counts from the Text components of front and back.
		foreach (string label in new[] { "front", "back" }) {
			GameObject text = new GameObject(label);
			text.transform.parent = panel.transform;
			text.AddComponent<Text>();
		}
		new GameObject("levelcontrol").AddComponent<levcontroll>();

		// The charges sit at x = 3 and x = -8. With the body at (0, 0.5), the head at (0, 1.5) is
		// about 3.35 from tnt1 (3² + 1.5² = 11.25), and the car at x = 6 is exactly 3 from it.
		Charge("tnt1", 3, explosion);
		Charge("tnt2", -8, explosion);
		GameObject car = new GameObject("car");
		car.tag = "car";
		Place(car, 6, 0);
		car.AddComponent<Rigidbody2D>();
		GameObject blink = new GameObject("blink");
		blink.AddComponent<SpriteRenderer>();
		// With trel 0.5, the tests expect the sprite to toggle every 25 frames of 0.02 s.
		blink.AddComponent<BlinkingSprite>().trel = 0.5f;
	}

	/// <summary>
	/// Sets the world position with z at 0 and returns the transform, so Charge can chain
	/// localScale onto it.
	/// </summary>
	static Transform Place(GameObject obj, float x, float y) {
		obj.transform.position = new Vector3(x, y, 0);
		return obj.transform;
	}

	static void Charge(string name, float x, Transform explosion) {
		GameObject tnt = new GameObject(name);
		Place(tnt, x, 0).localScale = new Vector3(0.5f, 0.5f, 0.5f);
		ExplosiveCharge c = tnt.AddComponent<ExplosiveCharge>();
		c.sill2 = 0.5f;
		c.ImpactThreshold = 4;
		c.minr = 2;
		c.radiuse = 3;
		c.ksil = 10;
		c.ksilm = 20;
		c.trel = 1;
		c.boomsound = new AudioClip { name = "boom" };
		c.EffectPrefab = explosion;
		tnt.AddComponent<SpriteRenderer>();
		GameObject blast = new GameObject("blast");
		blast.transform.parent = tnt.transform;
		// The blast child's effector and collider both start disabled.
		blast.AddComponent<PointEffector2D>().enabled = false;
		blast.AddComponent<CircleCollider2D>().enabled = false;
	}

	/// <summary>Carries out one typed command and returns the answer.</summary>
	public static string Run(string[] a) {
		// Each frame adds 0.02 s to a decimal clock, so "frames 50" after Build answers "time 1"
		// with no rounding error.
		if (a[0] == "frames") {
			for (int i = int.Parse(a[1]); i > 0; i--) {
				Engine.RunFrame(0.02f);
			}
			return "time " + Time.time.ToString(CultureInfo.InvariantCulture);
		}
		if (a[0] == "pref") {
			PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
			return a[1] + " = " + a[2];
		}
		// A bare "show" lists the name of every live object, in creation order. With a name given,
		// show falls through to the lookup below.
		if (a[0] == "show" && a.Length == 1) {
			return string.Join(" ", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name));
		}
		// Every later command needs an object name as a[1]. A missing name throws, and the read
		// loop reports the exception.
		GameObject obj = GameObject.Find(a[1]);
		if (obj == null) {
			return "no object named " + a[1];
		}
		switch (a[0]) {
		case "tap":
			// Only scripts on that object that have the method run it. If none has it, nothing
			// happens and the answer is still "ok".
			obj.SendMessage("OnMouseDown");
			break;
		case "press":
			obj.SendMessage(a[2]);
			break;
		case "hit":
			obj.SendMessage("OnCollisionEnter2D", new Collision2D { relativeVelocity = new Vector2(Number(a[2]), 0) });
			break;
		case "pos":
			obj.transform.position = new Vector3(Number(a[2]), Number(a[3]), 0);
			break;
		case "rot":
			// Euler wraps the angle into [0, 360), so "rot body -90" stores 270.
			obj.transform.rotation = Quaternion.Euler(0, 0, Number(a[2]));
			break;
		case "vel":
			obj.GetComponent<Rigidbody2D>().velocity = new Vector2(Number(a[2]), Number(a[3]));
			break;
		case "set":
			// The form is Type.field, as in "set tnt1 ExplosiveCharge.ksil 15". The first
			// component whose type name matches gets the public field. A missing component, a
			// missing field, or a type Convert.ChangeType cannot make from text throws, and the
			// loop reports it.
			string[] member = a[2].Split('.');
			Component c = obj.GetComponents<Component>().First(k => k.GetType().Name == member[0]);
			FieldInfo field = c.GetType().GetField(member[1]);
			field.SetValue(c, Convert.ChangeType(a[3], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "show":
			return Show(obj.transform, "");
		default:
			return "unknown command " + a[0];
		}
		return "ok";
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same way on any locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>The object's place and turn, each component's public fields and properties, then its children's.</summary>
	static string Show(Transform t, string indent) {
		string s = indent + t.name + " at " + t.position + " rot " + t.rotation.eulerAngles.z + " scale " + t.localScale;
		foreach (Component c in t.GetComponents<Component>().Where(k => !(k is Transform))) {
			// Properties declared on Component and Object are left out, so gameObject, transform
			// and name are not repeated for each component.
			var members = c.GetType().GetFields().Select(f => (f.Name, f.GetValue(c)))
				.Concat(c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)).Select(p => (p.Name, p.GetValue(c))));
			s += "\n" + indent + "  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m => m.Name + " " + Format(m.Item2)));
		}
		for (int i = 0; i < t.childCount; i++) {
			// Recursion is depth first: each level of children is indented two more spaces.
			s += "\n" + Show(t.GetChild(i), indent + "  ");
		}
		return s;
	}

	static string Format(object value) {
		// Arrays print their elements in brackets, separated by spaces, and null prints as "none".
		if (value is Array list) {
			return "[" + string.Join(" ", list.Cast<object>()) + "]";
		}
		return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
