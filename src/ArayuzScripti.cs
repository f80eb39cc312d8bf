using UnityEngine;

/// <summary>
/// Sound, level selection and leaderboard buttons. It sits on the head, and Menu_Butonları hands
/// these on to it.
/// </summary>
public class ArayuzScripti : MonoBehaviour {

	public void SesAcKapa () {
		// A saved Ses of 1 means the camera music is off, as SnakeMove.Start reads it.
		int ses = 1 - PlayerPrefs.GetInt ("Ses", 0);
		PlayerPrefs.SetInt ("Ses", ses);
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = ses == 0;
	}

	public void BolumSecimiEkranınaGec () {
		// The button sits on the pause panel, and timeScale survives the level load.
		Time.timeScale = 1f;
		Application.LoadLevel (0);
	}

	public void SubmitScore () {
		string leaderboardId = "YOUR_LEADERBOARD_ID";
		Social.ReportScore (PlayerPrefs.GetInt ("Best", 0), leaderboardId, basarili => { });
	}

	public void BestScoreList () {
		Social.ShowLeaderboardUI ();
	}
}
