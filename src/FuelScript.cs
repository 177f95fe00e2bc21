/*
 * Rotates a fuel pickup, drains a fuel bar while the game is in play, and ends the game when the
 * bar runs out. When the player touches the pickup, the bar refills and the pickup hides. Below
 * 0.3, a fuel warning animation and sound run. After game over, the revive panel offers a rewarded
 * video or 100 saved coins, and either one refills the bar, resumes play and unpauses time.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FuelScript : MonoBehaviour
{
    public float rotationSpeed = 40f;
    public int FuleValue;
    public Image loadingBar;
    public GameObject ShowAd;
    public GameObject warning;
    public GameObject WarningRew;
    public GameObject PickupVisual;
    public GameObject fuel;
    // Every can shares one bar, so only the first can to update in a frame drains it.
    static int drainedFrame;

    private void OnEnable()
    {
        warning.SetActive(false);
        WarningRew.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            loadingBar.fillAmount = 1;
            gameObject.GetComponent<AudioSource>().Play();
            // Assumes the pickup has at least two children; GetChild throws otherwise.
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            PickupVisual.SetActive(false);
        }
    }

    // Update is called once per frame
    public void Update()
    {
        transform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime);
        if (loadingBar.fillAmount <= 0)
            return;
        if (loadingBar.fillAmount > 0 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY && drainedFrame != Time.frameCount)
        {
            drainedFrame = Time.frameCount;
            // The drain is scaled by deltaTime, so a full bar empties after about 250 seconds of
            // game time (1 / 0.004).
            loadingBar.fillAmount = loadingBar.fillAmount - 0.004f * Time.deltaTime;

        }
        if (loadingBar.fillAmount <= 0 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            GameManager.Instance.gameStatus = GAME_STATUS.GAME_OVER;
            // A time scale of zero makes deltaTime zero, which stops the drain and the rotation
            // until a revive sets it back to 1.
            Time.timeScale = 0;
            ShowAd.SetActive(true);

        }
        // The else branch also runs in the frame the game ends, which switches the warning off.
        if (loadingBar.fillAmount <= 0.3 && loadingBar.fillAmount > 0 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            fuel.GetComponent<Animator>().enabled = true;
            fuel.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            fuel.GetComponent<Animator>().enabled = false;
            fuel.GetComponent<AudioSource>().enabled = false;
        }
    }
    public void ShowRewardedVideo()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(AdType.ExitScreenRewarded))
        {
            ConsoliAds.Instance.ShowRewardedVideo(AdType.ExitScreenRewarded);
            // Play resumes as soon as the ad is requested; this method does not wait for the video
            // to finish.
            GameManager.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
            loadingBar.fillAmount = 1;
            ShowAd.SetActive(false);
            WarningRew.SetActive(false);
            warning.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            WarningRew.SetActive(true);
        }

    }
    public void ReviveWithCoins()
    {
        // GetInt returns 0 for a missing key. With 150 coins, a revive leaves 50.
        if (PlayerPrefs.GetInt(AppConstants.TOTAL_COINS) >= 100)
        {
            GameManager.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
            loadingBar.fillAmount = 1;
            Time.timeScale = 1;
            ShowAd.SetActive(false);
            PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, PlayerPrefs.GetInt(AppConstants.TOTAL_COINS) - 100);
        }
        else
        {
            warning.SetActive(true);
        }
    }
}
