using UnityEngine;
using DesignPattern;
public class GameOverTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        // The status check makes this fire once. After GAME_OVER, further player contacts are
        // ignored.
        if (other.gameObject.tag == "Player" && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            GameManager.Instance.gameStatus = GAME_STATUS.GAME_OVER;
            GameManager.UI.Show(SCREEN_NAME.GAME_OVER);
        }

    }
}
