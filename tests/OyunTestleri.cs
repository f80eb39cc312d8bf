/*
 * Checks the game through the same entry points as the console start. Each test's constructor
 * captures console output, sets the music on, opens level 1 and moves the food aside. Tests then
 * press buttons by method name with Oyun.Bas and advance frames of 1/60 s with Oyun.Oyna.
 * Assertions read the scene through Motor's static list and the head's SnakeMove, and check sound,
 * ad and leaderboard effects by searching the captured text. All tests share Motor's static scene,
 * Time.timeScale and PlayerPrefs.txt in the working folder, so the assembly runs them one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, through the scene that the start builds.
public class OyunTestleri {
	/// <summary>
	/// xUnit builds a new instance for each test, and the constructor points the console here, so
	/// each test starts with empty text.
	/// </summary>
	readonly StringWriter cikti = new ();
	/// <summary>
	/// Where the scene start placed the food, kept before it is moved aside, so Play can check the
	/// spawn range.
	/// </summary>
	readonly Vector3 ilkYem;

	public OyunTestleri () {
		Console.SetOut (cikti);
		// Ses 0 keeps the camera music on, whatever an earlier test or run left in
		// PlayerPrefs.txt.
		PlayerPrefs.SetInt ("Ses", 0);
		Oyun.Ac ();
		// The food is put out of the way, so that no test eats it by chance.
		ilkYem = Yem.transform.position;
		Yem.transform.position = new Vector3 (-30, 0, -30);
	}

	/// <summary>
	/// Looked up anew on each use, because a restart loads a new scene with a new head.
	/// </summary>
	static SnakeMove Yilan => GameObject.FindGameObjectWithTag ("kafa").GetComponent<SnakeMove> ();
	static Menu_Butonları Menu => Yilan.resumebutonu.GetComponent<Menu_Butonları> ();
	static GameObject Yem => Motor.sahne.Find (g => g.name == "Food");
	static AudioSource Muzik => GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ();

	// Into a wall, or turned back into the tail.
	static void Carp (bool duvar) {
		// The frame between the presses lets the turn up take effect first; pressing left while
		// heading right would be refused as a turn straight back.
		if (!duvar) {
			Oyun.Bas ("YukariDonder");
			Oyun.Oyna (1);
			Oyun.Bas ("SolaDonder");
		}
		Oyun.Oyna (150);
	}

	[Fact]
	public void Play () {
		// With the frame Oyun.Ac plays, this makes 60 frames, and the head's move from x 0 to 15
		// matches 0.25 a frame.
		Oyun.Oyna (59);
		Assert.Contains ("BannerView requested", cikti.ToString ());
		Assert.Contains ("InterstitialAd requested", cikti.ToString ());
		Assert.Same (Yilan.transform.GetChild (0), Yilan.kuyruk.GetComponent<SmoothFollow> ().target);
		Assert.Equal (15, Yilan.transform.position.x, 3);
		Assert.InRange (Yilan.puan, 9, 10);
		Assert.Equal ("Level: 1 | Score: " + Yilan.puan, Yilan.label_score.text);
		// The walls Oyun.Kur builds stand at x -37 and 36 and z -37 and 6, so these ranges lie
		// inside them.
		Assert.InRange (ilkYem.x, -35, 34);
		Assert.InRange (ilkYem.z, -35, 4);
	}

	[Fact]
	public void Steer () {
		var kafa = Yilan.transform;
		// Each row holds a button, the heading it gives, the x and z direction of travel, and the
		// opposite button, which must be ignored.
		foreach (var (dugme, aci, dx, dz, geri) in new[] { ("YukariDonder", 270, 0, 1, "AsagiDonder"), ("SolaDonder", 180, -1, 0, "SagaDonder"),
			("AsagiDonder", 90, 0, -1, "YukariDonder"), ("SagaDonder", 0, 1, 0, "SolaDonder") }) {
			Oyun.Bas (dugme);
			Oyun.Oyna (1);
			var yer = kafa.position;
			// Straight back is refused.
			Oyun.Bas (geri);
			// Twenty frames at 0.25 a frame move the head 5 units along the new heading, hence dx
			// * 5 and dz * 5.
			Oyun.Oyna (20);
			Assert.Equal (aci, kafa.rotation.eulerAngles.y);
			Assert.Equal (dx * 5, kafa.position.x - yer.x, 3);
			Assert.Equal (dz * 5, kafa.position.z - yer.z, 3);
		}
		// A heading read back just below 90 still refuses 270.
		kafa.localEulerAngles = new Vector3 (0, 89.99f, 0);
		Oyun.Bas ("YukariDonder");
		Oyun.Oyna (1);
		Assert.Equal (89.99f, kafa.rotation.eulerAngles.y, 2);
		Assert.False (Yilan.oyunbitti);
	}

	[Fact]
	public void EatAndGrow () {
		var yilan = Yilan;
		for (int i = 1; i <= 5; i++) {
			var yem = Yem;
			// Putting the food on the head lets the next frame's contact test see them touch.
			yem.transform.position = yilan.transform.position;
			int puan = yilan.puan;
			Oyun.Oyna (1);
			// Eating replaces the food object rather than moving it, so the lookup by name finds a
			// new one.
			Assert.NotSame (yem, Yem);
			Yem.transform.position = new Vector3 (-30, 0, -30);
			// Every fifth meal adds 500 and a level.
			Assert.InRange (yilan.puan - puan, i < 5 ? 200 : 700, i < 5 ? 201 : 701);
			Assert.Equal (i < 5 ? "+200" : "+500", yilan.label_ekstra.GetComponent<UILabel> ().text);
			Assert.Equal (i < 5 ? 1 : 2, yilan.level);
			Assert.Equal (i == 5, yilan.spritelevelup.activeSelf);
			// Speed grows by 0.005 a meal: after the fifth meal it is 0.25 + 5 × 0.005 = 0.275.
			Assert.Equal (0.25f + i * 0.005f, yilan.speed, 4);
			var parca = Motor.sahne.Last (g => g.name == "govde_parcasi");
			// The tail follows the newest piece's child, so each new piece fits in just ahead of
			// the tail.
			Assert.Same (parca.transform.GetChild (0), yilan.kuyruk.GetComponent<SmoothFollow> ().target);
			// The new piece starts on the head, and its 0.3 s grace keeps the game going.
			Assert.False (parca.GetComponent<CapsuleCollider> ().enabled);
			// Twenty frames are 20/60 ≈ 0.33 s, past the 0.3 s grace.
			Oyun.Oyna (20);
			Assert.True (parca.GetComponent<CapsuleCollider> ().enabled);
			Assert.False (yilan.oyunbitti);
		}
		// The tail, which Kur also names govde_parcasi, plus one piece per meal.
		Assert.Equal (6, Motor.sahne.Count (g => g.name == "govde_parcasi"));
		Assert.Contains ("kafa: levelup", cikti.ToString ());
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void GameOver (bool duvar) {
		Carp (duvar);
		Assert.True (Yilan.oyunbitti);
		Assert.Contains ("kafa: fail", cikti.ToString ());
		Assert.Equal (1, Time.timeScale);
		// Time still runs right after the crash; 180 more frames, three seconds, bring up the
		// game-over panel and stop time.
		Oyun.Oyna (180);
		Assert.Contains ("BannerView hidden", cikti.ToString ());
		Assert.True (Menu.PausePaneli.activeSelf);
		Assert.Equal ("Oyun_Gameover", Menu.PausePaneli.GetComponent<UISprite> ().spriteName);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("restarticon", Yilan.resumebutonu.GetComponent<UISprite> ().spriteName);
		Assert.Equal ("restarticon", Yilan.resumebutonu.GetComponent<UIButton> ().normalSprite);
	}

	[Fact]
	public void PauseAndResume () {
		Oyun.Bas ("Pause");
		var yer = Yilan.transform.position;
		Oyun.Oyna (10);
		Assert.Equal (yer, Yilan.transform.position);
		Assert.True (Menu.PausePaneli.activeSelf);
		Assert.False (Menu.btn_pause.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Oyun.Bas ("Resume");
		Oyun.Oyna (1);
		Assert.NotEqual (yer, Yilan.transform.position);
		Assert.False (Menu.PausePaneli.activeSelf);
		Assert.True (Menu.btn_pause.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void RestartAfterGameOver (bool rekor) {
		Carp (false);
		Oyun.Oyna (180);
		var eski = Yilan;
		// Set after the crash, so the check on Resume compares the score with 0 or with an
		// unreachable 1000000.
		PlayerPrefs.SetInt ("Best", rekor ? 0 : 1000000);
		Oyun.Bas ("Resume");
		if (rekor) {
			Assert.Equal (eski.puan, PlayerPrefs.GetInt ("Best", -1));
			Assert.True (Menu.yeniskorpaneli.activeSelf);
			Assert.Contains ("kafa: yeniskormuzigi", cikti.ToString ());
			cikti.GetStringBuilder ().Clear ();
			// The new-best panel holds the old scene for more than 175 frames but at most 184.
			Oyun.Oyna (175);
			Assert.Same (eski, Yilan);
			Oyun.Oyna (9);
			Assert.Contains ("InterstitialAd shown", cikti.ToString ());
		} else Oyun.Oyna (1);
		Assert.NotSame (eski, Yilan);
		// The old scene's ads go with it.
		Assert.Contains ("BannerView destroyed", cikti.ToString ());
		Assert.Contains ("InterstitialAd destroyed", cikti.ToString ());
		Assert.InRange (Yilan.puan, 0, 1);
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void Exit (bool rekor) {
		Oyun.Oyna (30);
		Oyun.Bas ("Pause");
		// A score equal to the best counts as a new best.
		PlayerPrefs.SetInt ("Best", rekor ? Yilan.puan : 1000000);
		Oyun.Bas ("Exit");
		if (rekor) {
			Assert.True (Menu.yeniskorpaneli.activeSelf);
			Assert.Contains ("kafa: yeniskormuzigi", cikti.ToString ());
			Oyun.Oyna (175);
			Assert.Equal (1, Application.loadedLevel);
			Oyun.Oyna (9);
		} else Oyun.Oyna (1);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SoundOnAndOff () {
		Oyun.Bas ("SesAcKapa");
		Assert.Equal (1, PlayerPrefs.GetInt ("Ses", 0));
		Assert.False (Muzik.enabled);
		// Reopening checks that the setting survives a new run, not only the click.
		Oyun.Ac ();
		Assert.False (Muzik.enabled);
		Oyun.Bas ("SesAcKapa");
		Assert.Equal (0, PlayerPrefs.GetInt ("Ses", 1));
		Assert.True (Muzik.enabled);
	}

	[Fact]
	public void LevelSelection () {
		Oyun.Bas ("Pause");
		Oyun.Bas ("BolumSecimiEkranınaGec");
		Oyun.Oyna (1);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SubmitScore () {
		PlayerPrefs.SetInt ("Best", 4321);
		Oyun.Bas ("SubmitScore");
		Assert.Contains ("Social: 4321 reported", cikti.ToString ());
	}

	[Fact]
	public void BestScoreList () {
		foreach (int best in new[] { 5, 9 }) {
			PlayerPrefs.SetInt ("Best", best);
			Oyun.Bas ("SubmitScore");
		}
		Oyun.Bas ("BestScoreList");
		// Social keeps scores for the whole process, so earlier tests' reports may appear too;
		// hence the order and Contains checks, not an exact list.
		var skorlar = cikti.ToString ().Split ("Leaderboard: ")[1].Trim ().Split (", ").Select (long.Parse).ToList ();
		Assert.Equal (skorlar.OrderByDescending (s => s), skorlar);
		Assert.Contains (9, skorlar);
		Assert.Contains (5, skorlar);
	}

	[Fact]
	public void BestScoreKept () {
		PlayerPrefs.SetInt ("Best", 0);
		Oyun.Oyna (30);
		int puan = Yilan.puan;
		Oyun.Bas ("Exit");
		// SetInt rewrites PlayerPrefs.txt as key=value lines, so the kept best shows in the file
		// itself.
		Assert.Contains ("Best=" + puan, File.ReadAllText ("PlayerPrefs.txt"));
		// The next run: its lower score is below the kept best, so the menu loads at once.
		Oyun.Ac ();
		Oyun.Bas ("Exit");
		Oyun.Oyna (1);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (puan, PlayerPrefs.GetInt ("Best", 0));
	}
}
