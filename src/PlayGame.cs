/*
 * Runs the main menu: Start loads a top banner and an interstitial, the interstitial is shown on
 * the first frame it reports loaded, and the buttons go to mode selection, open external store or
 * policy pages, or toggle a notification panel.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class PlayGame : MonoBehaviour {
    public BannerView bannerStart;

    public bool adbool;
    private InterstitialAd interstitial;

    public GameObject panelNotification;
	// Use this for initialization
	void Start () {
        adbool = true;

        bannerStart = new BannerView("YOUR_ADMOB_BANNER_ID", AdSize.Banner, AdPosition.Top);
        AdRequest adBild = new AdRequest.Builder().Build();
        bannerStart.LoadAd(adBild);



        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");

        AdRequest adBild1 = new AdRequest.Builder().Build();

        interstitial.LoadAd(adBild1);



    }

    // Update is called once per frame
    void Update () {
        // Polled each frame because LoadAd returns before the ad is ready; clearing adbool limits
        // it to one showing per scene load.
        if (adbool && interstitial.IsLoaded())
        {
            interstitial.Show();
            adbool = false;
        }
    }

    void OnDestroy()
    {
        // The ads are native objects that outlive the scene, so each scene load would add another.
        bannerStart.Destroy();
        interstitial.Destroy();
    }

    public void Play ()
    {
        Application.LoadLevel("Mode_Selection");
    }
	public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carsgame");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=example-developer");
    }
	public void PrivacyPolicy()
    {
        Application.OpenURL("https://docs.google.com/document/d/YOUR_PRIVACY_POLICY_DOCUMENT_ID/edit");
    }

    public void notification()
    {
        // okButton hides the same panel again.
        panelNotification.SetActive(true);
    }
    public void okButton()
    {
        panelNotification.SetActive(false);
    }
}
