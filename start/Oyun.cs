using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start does Unity's part: it builds the game scene (level 1) in code, as the Unity scene
/// would hold it, loads it and plays from standard input. A line holding a number plays that many
/// frames; any other line presses the button with that method name.
/// </summary>
public static class Oyun {

	public static void Main () {
		Ac ();
		for (string satir; (satir = Console.ReadLine ()) != null; ) {
			if (int.TryParse (satir, out int n)) Oyna (n);
			else Bas (satir.Trim ());
			Console.WriteLine (Durum ());
		}
	}

	// A new run: time runs and level 1 is loaded and shown for one frame.
	public static void Ac () {
		Motor.oyunSahnesi = Kur;
		Time.timeScale = 1;
		Application.LoadLevel (1);
		Motor.Kare ();
	}

	public static void Oyna (int kareler) {
		for (int i = 0; i < kareler; i++) Motor.Kare ();
	}

	public static void Bas (string dugme) {
		var b = Motor.sahne.SelectMany (g => g.bilesenler).FirstOrDefault (c => (c is butonclick || c is Menu_Butonları) && c.GetType ().GetMethod (dugme)?.DeclaringType == c.GetType ());
		if (b == null) Console.WriteLine ("No button " + dugme);
		else b.GetType ().GetMethod (dugme).Invoke (b, null);
	}

	// The score label, the head, the food, the music and the widgets that are on screen.
	public static string Durum () {
		var kafa = GameObject.FindGameObjectWithTag ("kafa");
		if (kafa == null) return "Level " + Application.loadedLevel;
		var gorunen = Motor.sahne.Where (g => g.activeSelf && (g.transform.parent?.gameObject.activeSelf ?? true))
			.Select (g => g.GetComponent<UISprite> ()?.spriteName ?? g.GetComponent<UILabel> ()?.text);
		return "head " + kafa.transform.position + " food " + Motor.sahne.Find (g => g.name == "Food")?.transform.position
			+ (GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().enabled ? " music" : "")
			+ " | " + string.Join (" | ", gorunen.Where (t => t != null));
	}

	static GameObject Yap (string ad, float x, float z, float sx = 1, float sz = 1) {
		var g = new GameObject (ad);
		g.transform.position = new Vector3 (x, 0, z);
		g.transform.localScale = new Vector3 (sx, 1, sz);
		return g;
	}

	// Each snake part has a first child one unit behind it, the point the next part follows.
	static void Uc (GameObject g) => Yap ("uc", -1, 0).transform.SetParent (g.transform);

	// A widget named after its sprite; those that start hidden are made inactive.
	static GameObject Sprite (string ad, bool gorunur) {
		var g = Yap (ad, 0, 0);
		g.AddComponent<UISprite> ().spriteName = ad;
		g.SetActive (gorunur);
		return g;
	}

	static void Kur () {
		var govde = Yap ("govde_parcasi", 0, 0);
		govde.AddComponent<SmoothFollow> ();
		govde.AddComponent<CapsuleCollider> ();
		Uc (govde);
		var yem = Yap ("Food", 0, 0);
		yem.AddComponent<Collider> ();
		// The two above are prefabs, not part of the scene.
		Motor.sahne.Clear ();

		var kamera = Yap ("Main Camera", 0, 0);
		kamera.tag = "MainCamera";
		kamera.AddComponent<AudioSource> ();
		var kafa = Yap ("kafa", 0, -15);
		kafa.tag = "kafa";
		Uc (kafa);
		var yilan = kafa.AddComponent<SnakeMove> ();
		kafa.AddComponent<ArayuzScripti> ();
		kafa.AddComponent<AudioSource> ();
		kafa.AddComponent<Rigidbody> ();
		kafa.AddComponent<Collider> ();
		foreach (var (x, z, sx, sz) in new[] { (-37f, -15.5f, 1f, 45f), (36, -15.5f, 1, 45), (-0.5f, -37, 75, 1), (-0.5f, 6, 75, 1) })
			Yap ("Cube", x, z, sx, sz).AddComponent<Collider> ();
		var kuyruk = Yap ("govde_parcasi", -2, -15);
		kuyruk.AddComponent<SmoothFollow> ();
		kuyruk.AddComponent<CapsuleCollider> ();

		var ekstra = Yap ("ekstra", 0, 0);
		ekstra.AddComponent<UILabel> ();
		ekstra.AddComponent<TweenAlpha> ();
		ekstra.AddComponent<TweenPosition> ();
		ekstra.SetActive (false);
		var levelup = Sprite ("levelup", false);
		levelup.AddComponent<TweenAlpha> ();
		levelup.AddComponent<TweenScale> ();
		var panel = Sprite ("Oyun_Pause", false);
		var resume = Sprite ("resumeicon", true);
		resume.transform.SetParent (panel.transform);
		resume.AddComponent<UIButton> ();
		var menu = resume.AddComponent<Menu_Butonları> ();
		menu.PausePaneli = panel;
		menu.btn_pause = Sprite ("pauseicon", true);
		menu.yeniskorpaneli = Sprite ("yeniskor", false);
		Yap ("butonlar", 0, 0).AddComponent<butonclick> ();

		yilan.food = yem;
		yilan.govde_parcasi = govde;
		yilan.yumurtauretilmeseviyesi = kafa.transform;
		yilan.kuyruk = kuyruk;
		yilan.label_score = Yap ("skor", 0, 0).AddComponent<UILabel> ();
		yilan.label_ekstra = ekstra;
		yilan.spritelevelup = levelup;
		yilan.resumebutonu = resume;
		yilan.fail = new AudioClip ("fail");
		yilan.levelup = new AudioClip ("levelup");
		yilan.bite = new AudioClip ("bite");
		yilan.yeniskormuzigi = new AudioClip ("yeniskormuzigi");
	}
}
