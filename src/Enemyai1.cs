/*
 * While the game is in play and the player is within 2000 units, turns this enemy toward the
 * player and drives it forward at 50 units per second.
 */
using UnityEngine;
using DesignPattern;
public class EnemyAi1 : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        if (Vector3.Distance(player.position, transform.position) < 2000 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {

            Vector3 destination = player.position - transform.position;
            // Flattening the offset keeps the turn horizontal, so the enemy never pitches up or
            // down.
            destination.y = 0;
            // Moves 10% of the way to the target rotation each frame, which makes a smooth turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destination), 0.1f);

            // The enemy stops moving once it is within 0.1 units of the player horizontally.
            if (destination.magnitude > 0.1)
            {
                transform.Translate(0, 0, 50 * Time.deltaTime);
            }
        }
        
    }
}
