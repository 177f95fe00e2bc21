/*
 * When the object tagged Player enters this trigger during play, stars are awarded from the
 * timer's remaining seconds, the game switches to SUCCESS and the level-complete screen is shown.
 */
using UnityEngine;

public class levelComplete : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Singleton<GameManager>.Instance.gameStatus != GAME_STATUS.GAME_PLAY) return;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" &&  Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
                // The tests run from the top down, so 15 or more seconds gives 3 stars, 10 to
                // under 15 gives 2, and 5 to under 10 gives 1; for example, 12 seconds fails the
                // first test and gets 2. Under 5 seconds, levelStars becomes 0 only when it is
                // below 1.
                if (GameManager.TIMER.RemainingTime >= 15)
                {
                    Singleton<GameManager>.Instance.levelStars = 3;
                }
              else if (GameManager.TIMER.RemainingTime >= 10)
                {
                    Singleton<GameManager>.Instance.levelStars = 2;
                }
                 else if (GameManager.TIMER.RemainingTime >= 5)
                {
                    Singleton<GameManager>.Instance.levelStars = 1;
                }
                 else if (Singleton<GameManager>.Instance.levelStars < 1)
                {
                    Singleton<GameManager>.Instance.levelStars = 0;
                }

            // Leaving GAME_PLAY here makes a second entry into the trigger fail the status check
            // above.
            Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.SUCCESS;

            GameManager.UI.Show(SCREEN_NAME.LEVEL_COMPLETE);   
        }
        
    }
}
