/*
 * On start, initializes Unity Ads and shows one ad, but only if an ad is already ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AddsExit : MonoBehaviour
{
    // Start is called before the first frame update

    public bool adbool;
    void Start()
    {
        adbool = true;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        if (adbool == true)
        {
            // If no ad is ready here, nothing shows and no retry follows.
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                adbool = false;
            }
        }   
    }

    
}
