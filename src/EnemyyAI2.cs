/*
 * Chases the player at 70 units per second along its own forward axis, but only during play and
 * when the player is closer than 1500 units.
 */
using UnityEngine;
using DesignPattern;
public class EnemyyAI2 : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Vector3.Distance(player.position, transform.position) < 1500 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {

            Vector3 destination = player.position - transform.position;
            // Ignores height, so the enemy only yaws toward the player; the range check above
            // still measures 3D distance.
            destination.y = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destination), 0.1f);
            // Moving only while more than 0.1 units away keeps the enemy from stepping past the
            // player.
            if (destination.magnitude > 0.1)
            {
                transform.Translate(0, 0, 70 * Time.deltaTime);
            }
        }
 
    }
}
