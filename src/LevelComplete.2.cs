/*
 * When enabled, adds the run's score to the saved coins and unlocks the next level if this was the
 * highest one unlocked. It then shows one star object per earned star, keeps the best star count
 * for the level, and starts a delayed interstitial. The button handlers play the click sound, then
 * either open a store page or advance currentLevel and reload the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelComplete : UIScreen
{
    public GameObject [] stars;


    int totalStars;
    void OnEnable()
    {
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, PlayerPrefs.GetInt(AppConstants.TOTAL_COINS) + GameController.Instance.GetScore());

        // Unlocks only from the highest unlocked level: with saved LEVEL 3 and currentLevel 3,
        // LEVEL becomes 4, but replaying level 2 leaves it at 3.
        if (Singleton<GameManager>.Instance.currentLevel >= PlayerPrefs.GetInt(AppConstants.LEVEL))
        {
            PlayerPrefs.SetInt(AppConstants.LEVEL, PlayerPrefs.GetInt(AppConstants.LEVEL) + 1);
        }
       

        // levelStars must not be larger than stars.Length, or indexing throws.
        for (int i = 0; i < Singleton<GameManager>.Instance.levelStars; i++)
        {
         
            if (Singleton<GameManager>.Instance.levelStars > 0)
            {
                stars[i].SetActive(true);
            }
        }

      
            PlayerPrefs.SetInt(AppConstants.TOTAL_STARS, totalStars);

            // The per-level key is LEVEL_STARS followed by the level number, and it is only
            // overwritten by a higher count: with 2 saved and 3 earned it becomes 3, and with 1
            // earned it stays 2.
            if (PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + Singleton<GameManager>.Instance.currentLevel.ToString()) < Singleton<GameManager>.Instance.levelStars)
            {
                PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + Singleton<GameManager>.Instance.currentLevel.ToString(), Singleton<GameManager>.Instance.levelStars);
            }
        

        StartCoroutine(ShowAd());

       

    }
    public IEnumerator ShowAd()
    {
        // WaitForSeconds uses scaled time, so this wait does not advance while Time.timeScale is
        // 0.
        yield return new WaitForSeconds(1.5f);
        // Interstitial
        if (ConsoliAds.Instance.IsInterstitialAvailable(1))
        {
            // Shows Interstitial Ad
            ConsoliAds.Instance.ShowInterstitial(1);
        }
    }
    public void OnRateUsButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    public void OnMoreGamesButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    /// <summary>
    /// The reload starts the scene fresh, and the raised currentLevel carries over because the
    /// singleton instance is kept with DontDestroyOnLoad.
    /// </summary>
    public void OnNextButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Move to next game level
        Singleton<GameManager>.Instance.currentLevel += 1;
        // Set game status to play
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
        // Reset time scale
        Time.timeScale = 1;
        // Reload current scene
        Application.LoadLevel(Application.loadedLevel);

    }
}
