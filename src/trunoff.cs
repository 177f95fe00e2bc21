/*
 * Hides its own game object when the player enters its trigger, but only while the game is being
 * played.
 */
using UnityEngine;

public class trunoff : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            gameObject.SetActive(false);

        }
    }

}
