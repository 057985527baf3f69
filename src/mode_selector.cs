/*
 * Mode selection screen that shows its interstitial once as soon as it has loaded and loads the
 * character selection, two-player or main menu scene from its buttons.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class mode_selector : MonoBehaviour {
    public bool adbool;
    private InterstitialAd interstitial;
    // Use this for initialization
    void Start () {
        adbool = true;

        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");

        AdRequest adBild = new AdRequest.Builder().Build();

        interstitial.LoadAd(adBild);

    }
	
	// Update is called once per frame
	void Update () {
        if (adbool && interstitial.IsLoaded())
        {
            interstitial.Show();
            adbool = false;
        }
    }

    void OnDestroy()
    {
        // Frees the AdMob interstitial when this scene unloads.
        interstitial.Destroy();
    }
    public void singlePlayer()
    {
        Application.LoadLevel("CharacterSelection");
    }
    public void twoPlayer()
    {
        Application.LoadLevel("Scene2");
    }
    
    public void backCharracter()
    {
        Application.LoadLevel("MainMenu");
    }
}
