/*
 * This has the shortest reach of the chasers: it steers toward the player within 500 units during
 * play and advances at 60 units per second.
 */
using UnityEngine;
using DesignPattern;
public class EnemyyAI3 : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(player.position, transform.position) <500 && GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
           
            Vector3 destination = player.position - transform.position;
            // With y zeroed, LookRotation gives a level heading, so the slerp turns the enemy in
            // yaw alone.
            destination.y = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destination), 0.1f);
    
            // Movement is along local forward, so the enemy moves toward the player only as far as
            // it has turned.
            if (destination.magnitude > 0.1)
            {
                transform.Translate(0, 0, 60 * Time.deltaTime);
            }
        }
 
    }
}
