/*
 * Drives the pause menu for a level: pausing shows the menu, shows a preloaded AdMob interstitial
 * if it is ready and freezes time, while resume and Restart set Time.timeScale back to 1.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    public GameObject pausmenu;
    public bool adbool;
    private InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
        adbool = true;


        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");

        AdRequest adBild = new AdRequest.Builder().Build();

        interstitial.LoadAd(adBild);


        // Time.timeScale is global and survives scene loads, so a level reloaded while paused
        // would otherwise start frozen.
        Time.timeScale = 1;
        }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void pause()
    {
        pausmenu.SetActive(true);

        // Set again on every pause, so the interstitial shows on each pause while it is loaded.
        adbool = true;
        if (adbool && interstitial.IsLoaded())
        {
            interstitial.Show();
            adbool = false;
        }


        Time.timeScale = 0;

    }
    public void Restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
    }
    public void MainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
    public void resume()
    {
        Time.timeScale = 1;
        pausmenu.SetActive(false);
    }

    void OnDestroy()
    {
        interstitial.Destroy();
    }
}
