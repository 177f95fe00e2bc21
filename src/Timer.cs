/*
 * Registered as GameManager.TIMER, StartTime counts RemainingTime down once per second as mm:ss
 * text; at zero during play it switches to GAME_OVER and shows that screen.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float RemainingTime { get; set; }
    public Text GUITimer { get; set; }

    void Awake()
    {
        GameManager.TIMER = this;
        GUITimer = GetComponent<Text>();
    }

    public IEnumerator StartTime()
    {
        while (RemainingTime > 0)
        {
            yield return new WaitForSeconds(1f);
            RemainingTime--;

            // TimeSpan text is hh:mm:ss, so Substring(3, 5) keeps mm:ss; for example, 75 seconds
            // gives 00:01:15, which shows as 01:15.
            GUITimer.text = TimeSpan.FromSeconds(RemainingTime).ToString().Substring(3, 5);

            if (RemainingTime == 0 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_OVER;
                GameManager.UI.Show(SCREEN_NAME.GAME_OVER);
            }
        }
    }
}
