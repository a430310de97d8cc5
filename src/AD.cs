/*
 * Initializes Unity Ads in Start with test mode on, then polls in Update until the "rewardedVideo"
 * placement is ready and shows it; HandleShowResult only prints how it ended.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AD : MonoBehaviour
{
    private string gameId = "YOUR_UNITY_ADS_GAME_ID"; 
    private bool testMode = true;
    private bool CanShowAd;

    void Start()
    {
        Advertisement.Initialize(gameId, testMode);
        CanShowAd = true;
    }

    public void ShowRewardedAd()
    {

    }

    void Update()
    {
        if (CanShowAd)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // Cleared before Show, so the ad is shown once rather than on every frame while it
                // stays ready.
                CanShowAd = false;
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
        }

    }

    void setCanShowAd() {
        CanShowAd = true;
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                print("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                print("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                print("The ad failed to be shown.");
                break;

        }   
    }
}
