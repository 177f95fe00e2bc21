/*
 * Adds the run's score to the saved coin total and sets time back to normal, then shows an
 * interstitial ad if one is ready.
 */
using UnityEngine;

public class GameOver : UIScreen
{
    void OnEnable()
    {
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, PlayerPrefs.GetInt(AppConstants.TOTAL_COINS) + GameController.Instance.GetScore());


        Time.timeScale = 1;

        // Interstitial
        if (ConsoliAds.Instance.IsInterstitialAvailable(4))
        {
            // Shows Interstitial Ad
            ConsoliAds.Instance.ShowInterstitial(4);
        }
    }
}
