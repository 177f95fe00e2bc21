/*
 * Fills the bar by half its length each second, so about two seconds from empty, then shows the
 * gameplay screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScreen : UIScreen
{
    public Image loadingBar;

    void Start()
    {


    }


    // Update is called once per frame
    void Update()
    {

        if (loadingBar.fillAmount >= 1)
        {
            // Once the bar is full, nothing more runs, so the screen is shown only once.
            return;

        }

        if (loadingBar.fillAmount <= 1)
        {
            loadingBar.fillAmount += 0.5f * Time.deltaTime;

            if (loadingBar.fillAmount >= 1)
            {

                GameManager.UI.Show(SCREEN_NAME.GAME_PLAY);
            }
        }


    }
}
