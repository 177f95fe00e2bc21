using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Main menu screen; its star and coin totals are read from PlayerPrefs.
/// </summary>
public class MainMenu : UIScreen
{
    public Text totalStarsText;
    int totalStars;

    public Text totalCoinsText;
    int totalCoins;
    /// <summary>
    /// Totals are read once at Start, so they stay fixed while this menu object lives.
    /// </summary>
    void Start()
    {
        // Counts stars saved for levels 1 to 10; a level with no key reads as 0.
        for (int i = 0; i < 10; i++)
        {

            for (int j = 0; j < PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + (i + 1).ToString()); j++)
            {

                totalStars++;

            }
        }

        totalCoinsText.text = PlayerPrefs.GetInt(AppConstants.TOTAL_COINS).ToString();


       

       

        totalStarsText.text = totalStars.ToString();
    }



    //Invoked when OnPlayButton is clicked
    public void OnPlayButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Shows level selection screen
        GameManager.UI.Show(SCREEN_NAME.SELECTION_MENU);
    }

    //Invoked when OnExitButton is clicked
    public void OnExitButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Close game app
        Application.Quit();
    }

    //Invoked when OnSettingsButton is clicked
    public void OnSettingsButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();

        GameManager.UI.Show(SCREEN_NAME.SETTINGS);
    }
    //Invoked when OnMoreGamesButton is clicked
    public void OnMoreGamesButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    //Invoked when OnRateUsButton is clicked
    public void OnRateUsButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
}
