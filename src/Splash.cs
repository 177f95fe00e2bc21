/*
 * Fills the bar by half its length each second, then loads the scene at build index 1 when the bar
 * is full.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class Splash : MonoBehaviour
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
            return;

        }

        if (loadingBar.fillAmount <= 1)
        {
            loadingBar.fillAmount += 0.5f * Time.deltaTime;

            if (loadingBar.fillAmount >= 1)
            {

                // This runs only once, because the check at the top returns early once the bar is
                // full.
                SceneManager.LoadScene(1);
            }
        }


    }
}
