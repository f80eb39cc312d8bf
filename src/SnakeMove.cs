/*
 * Drives a snake head that moves forward every frame, grows on eating food, keeps score and ends
 * the run on a collision. Update adds one point per tenth of a second, spawns food when none
 * exists, moves the head along its local x axis and applies any pending turn held in yon.
 * OnTriggerEnter routes hits by object name: food adds a body piece, points and, every fifth time,
 * a level, while a body piece or "Cube" sets oyunbitti so Update stops. Each new piece follows the
 * previous last piece, and kuyruk is retargeted to the newest one. After a loss, bitti pauses
 * through the resume button and swaps its icon to restart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;


using GoogleMobileAds.Api;

public class SnakeMove : MonoBehaviour {

	public AudioClip fail;
	public bool oyunbitti;
	public AudioClip levelup;
	public AudioClip bite;

	public GameObject food;
	public Transform yumurtauretilmeseviyesi;

	/// <summary>
	/// yon is a one-shot turn request: 1, 2, 3 and 4 set yaw to 0, 180, 270 and 90 in Update, which
	/// then resets it to 0, meaning keep the current heading.
	/// </summary>
	public int foodcount, yon;
	public GameObject govde_parcasi, enson_parca;
	public bool showHigh;
	public GameObject kuyruk;
	/// <summary>
	/// Distance per frame rather than per second; AddPiece adds 0.005 per food, so after 10 foods
	/// it is 0.30.
	/// </summary>
	public float speed = 0.25f;
	public int level = 1;
	private GameObject uretilenson_food;
	public float ensonnezamandogdu;

	private BannerView bannerView;

	public UILabel label_score;
	public GameObject label_ekstra;

	/// <summary>
	/// Time of the last score tick, so Update adds a point at most every 0.1 s.
	/// </summary>
	private float sonsaniye;

	public int puan;

	public GameObject spritelevelup;

	private GameObject newpiece;

	public GameObject resumebutonu;


	public AudioClip yeniskormuzigi;

	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		// A stored "Ses" of 1 silences the camera's music; the default 0 leaves it playing.
		if (PlayerPrefs.GetInt ("Ses", 0) == 1) {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
		}
		ensonnezamandogdu = Time.time;
		showHigh = false;
		foodcount = 0;
		// The head's first child is the initial end of the chain; AddPiece later moves this to
		// each new piece's child.
		enson_parca = gameObject.transform.GetChild (0).gameObject;
		kuyruk.GetComponent<SmoothFollow> ().target = enson_parca.transform;
		RequestInterstitial();
		RequestBanner();


	}

	private void RequestBanner() {
		string bannerId = "YOUR_BANNER_AD_UNIT_ID";

		bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Top);

		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
	}

	private void RequestInterstitial() {
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId); 
		AdRequest request = new AdRequest.Builder().Build();

		interstitial.LoadAd(request); 
	}

	// Each level load makes new ads in Start, so the old ones go with the scene.
	void OnDestroy () {
		bannerView.Destroy ();
		interstitial.Destroy ();
	}

	public void ReklamGoster() {
		// The int overload excludes the upper bound, so values 0, 1 and 2 give a one-in-three
		// chance of showing the ad.
		if (UnityEngine.Random.Range (0, 3) == 0) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			}
		}
	}


	public void yeniskor() {
		if (GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().enabled) {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().Stop ();
		}
		GetComponent<AudioSource>().PlayOneShot (yeniskormuzigi);
		// WaitForSeconds runs on scaled time, so timeScale must be 1 or the coroutine would never
		// reach the scene load.
		Time.timeScale = 1f;
		StartCoroutine(oyunuterket());
	}

	public void yeniskor2() {
		if (GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().enabled) {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().Stop ();
		}
		GetComponent<AudioSource>().PlayOneShot (yeniskormuzigi);
		Time.timeScale = 1f;
		// Same as yeniskor but loads scene 1, showing the interstitial first if it has loaded.
		StartCoroutine(oyunuterket2());
	}

	public IEnumerator oyunuterket()
	{	
		yield return new WaitForSeconds(3f); 
		Application.LoadLevel (0);
	}

	public IEnumerator oyunuterket2()
	{	
		yield return new WaitForSeconds(3f); 
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		Application.LoadLevel (1);
	}

	void Update () {
		if (oyunbitti==false) {


			// Checked once per frame, so at low frame rates fewer than ten points a second are
			// added.
			if (Time.time >= sonsaniye + .1f) {
				puan++;
				label_score.text = "Level: " + level.ToString () + " | Score: " + puan.ToString ();
				sonsaniye = Time.time;
			}

			if (uretilenson_food == null) {
				EkrandaBirYemUret ();	
			}
			// Translate works in local space, so the head moves along its facing; a timeScale of 0
			// freezes it.
			transform.Translate (new Vector3 (speed*Time.timeScale, 0, 0));
			// The turn is applied after this frame's move, so the new heading takes effect next
			// frame.
			if (yon == 1) {
				transform.localEulerAngles = new Vector3 (0, 0f, 0);
				yon = 0;
			}
			if (yon == 2) {
				transform.localEulerAngles = new Vector3 (0, 180, 0);
				yon = 0;
			}
			if (yon == 3) {
				transform.localEulerAngles = new Vector3 (0, 270, 0);
				yon = 0;
			}
			if (yon == 4) {
				transform.localEulerAngles = new Vector3 (0, 90, 0);
				yon = 0;
			}

			if (Time.time > ensonnezamandogdu + 5f) {
				EkrandaBirYemUret ();	
			}
		}
	}

	public void EkrandaBirYemUret() {
		if (uretilenson_food == null) {
			ensonnezamandogdu = Time.time;
			// Int Range gives x from -35 to 34 and z from -35 to 4; the name "Food" is what
			// OnTriggerEnter matches.
			uretilenson_food = (GameObject)Instantiate (food, new Vector3 (UnityEngine.Random.Range (-35, 35), yumurtauretilmeseviyesi.transform.position.y, UnityEngine.Random.Range (-35, 5)), Quaternion.identity);
			uretilenson_food.name = "Food";
		}

	}

	private void OnTriggerEnter(Collider col){
		// Matching is by name; AddPiece names every piece "govde_parcasi", which is how a hit on
		// the body is recognised.
		if (col.collider.name == "Food") {
			foodcount++;
			GetComponent<AudioSource> ().PlayOneShot (bite);
			AddPiece ();	// if SNAKE head eats the current FOOD
			// On the 5th, 10th, and later multiples, 500 is added on top of AddPiece's 200, so the
			// fifth food gives 700 and raises level to 2.
			if (foodcount % 5 == 0) {
				GetComponent<AudioSource> ().PlayOneShot (levelup);
				puan = puan + 500;
				level++;
				label_score.text = "Level: " + level.ToString () + " | Score: " + puan.ToString ();
				label_ekstra.GetComponent<UILabel> ().text = "+500";
				label_ekstra.GetComponent<TweenAlpha> ().ResetToBeginning ();
				label_ekstra.GetComponent<TweenAlpha> ().enabled = true;
				label_ekstra.GetComponent<TweenPosition> ().ResetToBeginning ();
				label_ekstra.GetComponent<TweenPosition> ().enabled = true;
				label_ekstra.SetActive (true);
				StartCoroutine(yoket());
				spritelevelup.GetComponent<TweenAlpha> ().ResetToBeginning ();
				spritelevelup.GetComponent<TweenAlpha> ().enabled = true;
				spritelevelup.GetComponent<TweenScale> ().ResetToBeginning ();
				spritelevelup.GetComponent<TweenScale> ().enabled = true;
				spritelevelup.SetActive (true);
				StartCoroutine(yoket2());
			}
			// The reference must be cleared first, since EkrandaBirYemUret only spawns when it is
			// null.
			Destroy (uretilenson_food);
			uretilenson_food = null;
			EkrandaBirYemUret ();
		} else if (col.collider.name == "govde_parcasi" && oyunbitti == false) {
			oyunbitti = true;
			GetComponent<AudioSource>().PlayOneShot (fail);
			StartCoroutine(bitti());
		} else if (col.collider.name == "Cube" && oyunbitti == false) {
			oyunbitti = true;
			GetComponent<AudioSource>().PlayOneShot (fail);
			StartCoroutine(bitti());
		}
	}

	public IEnumerator bitti()
	{	
		yield return new WaitForSeconds(3f);
		bannerView.Hide ();
		ReklamGoster ();
		resumebutonu.GetComponent<Menu_Butonları> ().Pause ();
		resumebutonu.GetComponent<UISprite> ().spriteName = "restarticon";
		resumebutonu.GetComponent<UISprite> ().MarkAsChanged ();
		resumebutonu.GetComponent<UIButton> ().normalSprite = "restarticon";
	}
		
	public void AddPiece()
	{
		speed = speed + 0.005f;
		puan = puan + 200;
		label_score.text = "Level: " + level.ToString () + " | Score: " + puan.ToString ();
		label_ekstra.GetComponent<UILabel> ().text = "+200";
		label_ekstra.GetComponent<TweenAlpha> ().ResetToBeginning ();
		label_ekstra.GetComponent<TweenAlpha> ().enabled = true;
		label_ekstra.GetComponent<TweenPosition> ().ResetToBeginning ();
		label_ekstra.GetComponent<TweenPosition> ().enabled = true;
		label_ekstra.SetActive (true);
		StartCoroutine(yoket());
		// The tail and new piece colliders stay off until geriyeac runs, so a piece placed near
		// the head does not count as a body hit at once.
		kuyruk.GetComponent<CapsuleCollider>().enabled = false;
		//Body puts to the old SNAKE head position a new body element
		newpiece = (GameObject)Instantiate(govde_parcasi, transform.position-rigidbody.velocity*100, Quaternion.identity);
		newpiece.name = "govde_parcasi";
		//The new piece follows the previous last piece
		newpiece.GetComponent<SmoothFollow>().target = enson_parca.transform;
		//We save it to the variable of the latest item added to snake
		enson_parca = newpiece.transform.GetChild(0).gameObject;
		newpiece.GetComponent<CapsuleCollider>().enabled = false;
		// The tail follows the newest piece, keeping it at the end of the chain.
		kuyruk.GetComponent<SmoothFollow>().target = enson_parca.transform;
		StartCoroutine(geriyeac());
	}

	public IEnumerator geriyeac()
	{	
		yield return new WaitForSeconds(0.3f);
		// Uses the newpiece field, so it acts on whichever piece was added most recently.
		newpiece.GetComponent<CapsuleCollider> ().enabled = true;
		kuyruk.GetComponent<CapsuleCollider>().enabled = true;
	}

	public IEnumerator yoket()
	{	
		yield return new WaitForSeconds(0.5f);
		// Hides the +200 or +500 popup after half a second; each call restarts its tweens first.
		label_ekstra.SetActive (false);
	}

	public IEnumerator yoket2()
	{	
		yield return new WaitForSeconds(0.5f);
		spritelevelup.SetActive (false);
	}
}
