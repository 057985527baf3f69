/*
 * Ends a run when this object's trigger meets a collider tagged Track: it plays a crash sound,
 * then 0.2 seconds later tries a Unity Ads video first and the AdMob interstitial second, shows
 * the game-over panel and freezes time.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class Gameover : MonoBehaviour {
    public GameObject gameOver;
    public GameObject gameOverSound;

    public bool adbool;
    private InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");


        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");

        AdRequest adBild = new AdRequest.Builder().Build();

        interstitial.LoadAd(adBild);

        }
	
	 void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.tag == "Track")
        {
            gameOverSound.GetComponent<AudioSource>().Play();
            // Invoke counts scaled time, so the delay only elapses while Time.timeScale is above
            // 0.
            Invoke("gameOverPanel", 0.2f);
        }
    }
    void gameOverPanel()
    {
        adbool = true;

        if (adbool) { 

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            adbool = false;
        }
      else if (adbool && interstitial.IsLoaded())
        {
            interstitial.Show();
            adbool = false;
        }
    }
        gameOver.SetActive(true);
        Time.timeScale = 0;
    }

    void OnDestroy()
    {
        interstitial.Destroy();
    }
}
