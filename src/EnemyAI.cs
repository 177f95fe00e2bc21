using UnityEngine;
using DesignPattern;
public class EnemyAI : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame

    void Update()
    {
       
        // Chases only within 50000 units and during GAME_PLAY; otherwise the enemy stays put.
        if (Vector3.Distance(player.position, transform.position) < 50000 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            // Look at player and face player
            Vector3 destination = player.position - transform.position;
            // Flattened so the enemy turns only around the vertical axis.
            destination.y = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destination), 0.1f);
            if (destination.magnitude > 0.1)
            {
                // Moves forward at 40 units per second.
                transform.Translate(0, 0, 40 * Time.deltaTime);
            }
        }
        
    }
}
