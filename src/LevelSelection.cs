/*
 * Level map that adds up saved stars for levels 1 to 10, clears lock icons up to the highest
 * unlocked level, and lights each level's earned stars. Picking a level that is unlocked sets
 * currentLevel and reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : UIScreen
{
    public GameObject[] locks;
    public Text totalStarsText;
    int totalStars;
    int k;
    private void Start()
    {


        // The loop adds one per saved star, so a level with 3 stars adds 3; the count is always
        // taken for ten levels, whatever the size of locks.
        for (int i = 0; i < 10; i++)
        {

            for (int j = 0; j < PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + (i + 1).ToString()); j++)
            {

                totalStars++;

            }
        }
        totalStarsText.text = totalStars.ToString();

        // Interstitial
        if (ConsoliAds.Instance.IsInterstitialAvailable(0))
        {
            // Shows Interstitial Ad
            ConsoliAds.Instance.ShowInterstitial(0);
        }

    }
    void OnEnable()
    {
        // Entry i is level i+1 and entry 0 is skipped, so with saved LEVEL 3 the third child is
        // hidden on levels 2 and 3.
        for (int i = 1; i < PlayerPrefs.GetInt(AppConstants.LEVEL); i++)
        {
            if (i < locks.Length)
            {
                locks[i].transform.GetChild(2).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < locks.Length; i++)
        {

            for (int j = 0; j < PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + (i + 1).ToString()); j++)
            {
                // Each entry needs a child named "Stars" with at least as many children as the
                // saved star count.
                locks[i].transform.Find("Stars").GetChild(j).gameObject.SetActive(true);
            }
        }
    }
    public void OnLevelButton1(int level)
    {
        

        Singleton<GameManager>.Instance.buttonSound.Play();
   
        // A level above the saved LEVEL only plays the click sound.
        if (level <= PlayerPrefs.GetInt(AppConstants.LEVEL))
        {
            // Set current level to play which will be reread for setting LevelManager 
            Singleton<GameManager>.Instance.currentLevel = level;

            // Set game status to play
            Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
            Application.LoadLevel(Application.loadedLevel);

        }




    
    }

    public void OnBackButton()
    {
       
        Singleton<GameManager>.Instance.buttonSound.Play();
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
    }
}
