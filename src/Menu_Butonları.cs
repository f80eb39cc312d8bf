/*
 * Button handlers for a Unity menu. Four of them forward to the ArayuzScripti on the object tagged
 * "kafa". Pause, Resume and Exit read the SnakeMove on that same object to tell a running game
 * from a finished one. Pause freezes time. After game over, Resume and Exit compare the score with
 * the saved "Best" value: a lower score leaves the scene, while any other score is saved and the
 * new-score panel is shown.
 */
using UnityEngine;

public class Menu_Butonları : MonoBehaviour {

    ArayuzScripti arayuz;
    public GameObject PausePaneli,btn_pause;
    public GameObject yeniskorpaneli;
    // Use this for initialization
    void Start () {
        // Caches the interface script once, so the forwarding handlers below only work after Start
        // has run.
        arayuz = GameObject.FindGameObjectWithTag("kafa").GetComponent<ArayuzScripti>();	
	}
    public void BolumSecimiEkranınaGec()
    {
        arayuz.BolumSecimiEkranınaGec();
    }
    public void SesAcKapa()
    {
        arayuz.SesAcKapa();
    }
    public void BestScoreList()
    {
        arayuz.BestScoreList();
    }
    public void SubmitScore()
    {
        arayuz.SubmitScore();
    }
    public void Pause()
    {
        if (GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().oyunbitti==false)
        {
            PausePaneli.SetActive(true); Time.timeScale = 0;btn_pause.SetActive(false);
        }
        else
        {
            // After game over the same panel is reused with its sprite swapped, and MarkAsChanged
            // makes the UI redraw it.
            PausePaneli.GetComponent<UISprite>().spriteName = "Oyun_Gameover";
            PausePaneli.GetComponent<UISprite>().MarkAsChanged();
            PausePaneli.SetActive(true); Time.timeScale = 0;
        }
        
    }
    public void Resume()
    {
        if (GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().oyunbitti == false)
        {
            PausePaneli.SetActive(false); Time.timeScale = 1; btn_pause.SetActive(true);
        }
        else
        {
            // A tie takes the else branch, so with Best 10 and puan 10 the score is saved again
            // and the new-score panel appears.
            if (PlayerPrefs.GetInt("Best", 0) > GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().puan)
            {
                // Pause set timeScale to 0, and loading a scene does not reset it, so it is set
                // back to 1 before the reload.
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {
                PlayerPrefs.SetInt("Best", GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().puan);
                yeniskorpaneli.SetActive(true);
                PausePaneli.SetActive(false); 
                GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yeniskor2();
            }
        }
        
    }
    public void Exit()
    {
        // This is the same comparison as in Resume, but a lower score returns to scene index 0
        // instead of reloading the current scene.
        if (PlayerPrefs.GetInt("Best", 0) > GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().puan)
        {
            Application.LoadLevel(0);
            Time.timeScale = 1;
        }
        else
        {
            PlayerPrefs.SetInt("Best", GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().puan);
            yeniskorpaneli.SetActive(true);
            PausePaneli.SetActive(false);
            GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yeniskor();
        }
    }
}
