/*
 * In-game HUD that shows the how-to-play image only on level 1 and rewrites the lives and saved
 * coin readouts every frame. On pause, it plays the click sound, sets the game status, shows the
 * pause screen and then tries an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUI : UIScreen
{
    public Text lives;

    int i;
    public Text score;

    int totalZones;

    public Text totalCoinsText;

    public GameObject howtoplayImage;

    void OnEnable()
    {
        // Any level other than 1 hides the image, so it does not stay on when a later level loads.
        if (Singleton<GameManager>.Instance.currentLevel == 1)
        {
            howtoplayImage.SetActive(true);
        }
        else
        {
            howtoplayImage.SetActive(false);
        }
        
    }
    void Update()
    {
        // Read every frame, so the text follows any change to lives or saved coins without a
        // separate update call.
        lives.text = GameManager.player.Lives.ToString() + " / 5";
        totalCoinsText.text = PlayerPrefs.GetInt(AppConstants.TOTAL_COINS).ToString();
       
    }
    public void OnPauseButton()
    {
        // Play button click sound
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Sets game status to pause
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.PAUSE;

        // Shows pause screen
        GameManager.UI.Show(SCREEN_NAME.PAUSE);
       
        // Interstitial
        if (ConsoliAds.Instance.IsInterstitialAvailable(2))
        {
            // Shows Interstitial Ad
            ConsoliAds.Instance.ShowInterstitial(2);
        }

    }
    public void UpdateScore(int value)
    {
        // Adding the int to an empty string turns it into text, so 42 shows as "42".
        score.text = string.Empty + value;

    }
}
