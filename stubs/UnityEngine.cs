// Stand-in for the Unity engine: only the members this game calls, plus Motor, which plays frames
// as Unity would: Start, trigger contacts, Update, then coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine {

	public static class Motor {
		public static List<GameObject> sahne = new ();
		public static int bekleyen = -1;
		// Builds level 1, the game scene; level 0, the menu, is not part of this code.
		public static Action oyunSahnesi;
		static List<(IEnumerator e, float t)> korutinler = new ();
		static HashSet<(Collider, Collider)> temaslar = new ();

		public static void Kare () {
			if (bekleyen >= 0) {
				foreach (var m in Bilesenler<MonoBehaviour> ()) Gonder (m, "OnDestroy");
				sahne.Clear (); korutinler.Clear (); temaslar.Clear ();
				Application.loadedLevel = bekleyen; bekleyen = -1;
				Console.WriteLine ("Level " + Application.loadedLevel + " loaded");
				if (Application.loadedLevel == 1) oyunSahnesi ();
			}
			// Each frame adds a fixed 1/60 s scaled by timeScale, where Unity adds the measured
			// frame time.
			Time.time += Time.timeScale / 60f;
			foreach (var m in Bilesenler<MonoBehaviour> ().Where (m => !m.basladi)) { m.basladi = true; Gonder (m, "Start"); }
			var yeni = new HashSet<(Collider, Collider)> ();
			var c = Bilesenler<Collider> ();
			// Only objects with a Rigidbody get OnTriggerEnter here; Unity sends it to the scripts
			// of both objects.
			foreach (var a in c.Where (a => a.rigidbody != null))
				foreach (var b in c.Where (b => b != a && Degiyor (a, b)))
					if (yeni.Add ((a, b)) && !temaslar.Contains ((a, b)))
						foreach (var m in a.gameObject.bilesenler.OfType<MonoBehaviour> ()) Gonder (m, "OnTriggerEnter", b);
			temaslar = yeni;
			foreach (var m in Bilesenler<MonoBehaviour> ()) Gonder (m, "Update");
			foreach (var k in korutinler.ToArray ())
				if (Time.time >= k.t && korutinler.Remove (k)) Ilerle (k.e);
		}

		// Enabled components of active objects, taken before any of them runs.
		static List<T> Bilesenler<T> () where T : Behaviour =>
			sahne.Where (g => g.activeSelf).SelectMany (g => g.bilesenler.OfType<T> ()).Where (b => b.enabled).ToList ();

		// Sends a message by name, private methods included, as Unity does.
		static void Gonder (Component c, string ad, params object[] a) =>
			c.GetType ().GetMethod (ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, a);

		// Boxes from position and localScale.
		static bool Degiyor (Collider a, Collider b) {
			// Every collider is an unturned box the size of its object's localScale, where Unity
			// uses the collider's own shape: two scale-1 objects touch when their centres are
			// under 1 apart on each axis.
			Vector3 d = a.transform.position - b.transform.position, s = a.transform.localScale + b.transform.localScale;
			return Math.Abs (d.x) * 2 < s.x && Math.Abs (d.y) * 2 < s.y && Math.Abs (d.z) * 2 < s.z;
		}

		public static void Ilerle (IEnumerator e) {
			// Every yield must be a WaitForSeconds; a yield of null, which Unity takes as the next
			// frame, throws here.
			if (e.MoveNext ()) korutinler.Add ((e, Time.time + ((WaitForSeconds) e.Current).saniye));
		}

		public static GameObject Kopya (GameObject o) {
			var g = new GameObject (o.name);
			g.bilesenler = o.bilesenler.Select (c => c.Klon (g)).ToList ();
			g.transform.cocuklar = new ();
			foreach (var t in o.transform.cocuklar) Kopya (t.gameObject).transform.SetParent (g.transform);
			return g;
		}
	}

	public class Object {
		public static Object Instantiate (Object o, Vector3 p, Quaternion r) {
			var g = Motor.Kopya ((GameObject) o);
			g.transform.position = p;
			g.transform.localEulerAngles = r.eulerAngles;
			return g;
		}

		public static void Destroy (Object o) {
			var g = (GameObject) o;
			// Removal is immediate and sends no OnDestroy, where Unity destroys at the end of the
			// frame and calls it; a Component argument fails the cast here.
			Motor.sahne.Remove (g);
			foreach (var t in g.transform.cocuklar) Destroy (t.gameObject);
		}
	}

	public class GameObject : Object {
		public string name, tag;
		public bool activeSelf = true;
		public List<Component> bilesenler = new ();
		public Transform transform => (Transform) bilesenler[0];

		public GameObject (string ad) {
			name = ad;
			AddComponent<Transform> ();
			Motor.sahne.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			bilesenler.Add (c);
			return c;
		}

		public T GetComponent<T> () => bilesenler.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Children of an inactive parent still get Start and Update here, unlike Unity, where they
		/// stop with it.
		/// </summary>
		public void SetActive (bool b) => activeSelf = b;
		public static GameObject FindGameObjectWithTag (string t) => Motor.sahne.Find (g => g.activeSelf && g.tag == t);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public Collider collider => GetComponent<Collider> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public Component Klon (GameObject g) {
			var k = (Component) MemberwiseClone ();
			k.gameObject = g;
			return k;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public bool basladi;
		public void StartCoroutine (IEnumerator e) => Motor.Ilerle (e);
	}

	// Turns about y only. A child keeps its local offset, which turns with its parent; scale does not
	// pass to it.
	public class Transform : Component {
		public Transform parent;
		public List<Transform> cocuklar = new ();
		public Vector3 localPosition, localScale = new (1, 1, 1);
		float aci;

		float Aci => aci + (parent?.Aci ?? 0);
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + Don (localPosition, parent.Aci);
			set => localPosition = parent == null ? value : Don (value - parent.position, -parent.Aci);
		}
		public Vector3 localEulerAngles { get => new (0, aci, 0); set => aci = (value.y % 360 + 360) % 360; }
		public Quaternion rotation => new () { eulerAngles = new (0, Aci % 360, 0) };
		public Transform GetChild (int i) => cocuklar[i];
		public void Translate (Vector3 v) => position += Don (v, Aci);

		public void SetParent (Transform p) {
			parent = p;
			p.cocuklar.Add (this);
		}

		// Heading 90 takes +x to -z and 270 to +z, as in Unity.
		static Vector3 Don (Vector3 v, float a) {
			float c = MathF.Cos (a * MathF.PI / 180), s = MathF.Sin (a * MathF.PI / 180);
			return new (v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Behaviour { }
	public class CapsuleCollider : Collider { }

	public record AudioClip (string name);

	public class AudioSource : Behaviour {
		public void Stop () => Console.WriteLine (name + ": stop");
		public void PlayOneShot (AudioClip c) => Console.WriteLine (name + ": " + c.name);
	}

	public record WaitForSeconds (float saniye);

	public static class Time {
		public static float time, timeScale = 1;
	}

	public static class Mathf {
		public static int RoundToInt (float f) => (int) MathF.Round (f);
	}

	public static class Random {
		static System.Random r = new ();
		public static int Range (int min, int max) => r.Next (min, max);
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel (int n) => Motor.bekleyen = n;
	}

	// Kept in a small file in the working folder, so that it outlives the run.
	public static class PlayerPrefs {
		const string Dosya = "PlayerPrefs.txt";

		static Dictionary<string, int> Oku () => File.Exists (Dosya)
			? File.ReadAllLines (Dosya).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new ();

		public static int GetInt (string k, int v) => Oku ().GetValueOrDefault (k, v);

		public static void SetInt (string k, int v) {
			var d = Oku ();
			d[k] = v;
			File.WriteAllLines (Dosya, d.Select (p => p.Key + "=" + p.Value));
		}
	}

	// Stand-in for Unity's Social API, a sign-in and leaderboard service: it keeps the scores
	// reported in this run.
	public static class Social {
		static List<long> skorlar = new ();

		public static void ReportScore (long skor, string tablo, Action<bool> sonuc) {
			skorlar.Add (skor);
			Console.WriteLine ("Social: " + skor + " reported to " + tablo);
			sonuc (true);
		}

		public static void ShowLeaderboardUI () =>
			Console.WriteLine ("Leaderboard: " + string.Join (", ", skorlar.OrderByDescending (s => s)));
	}
}
