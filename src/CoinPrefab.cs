/*
 * While the game is in play, spawns a copy of tilePrefab every 0.2 seconds after a 1.5 second
 * delay.
 */
using UnityEngine;
using DesignPattern;
public class CoinPrefab : MonoBehaviour
{
    public GameObject tilePrefab;
    int rn;
    float tileZValue = 8f;

    private void Update()
    {
        rn = Random.Range(8, -8);
    }
    void Start()
    {
        

        
        InvokeRepeating("spawnTile", 1.5f, .2f);
    }

    public void spawnTile()
    {
        if (GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            // The advancing value goes into x; the random value that Update sets each frame goes
            // into z.
            Vector3 posToSpawn = new Vector3(tileZValue, 1.59f, rn);

            Instantiate(tilePrefab, posToSpawn, Quaternion.identity);
            // Each copy lands 25 units past the previous one, starting at 8. Ticks outside play do
            // not advance the position.
            tileZValue = tileZValue + 25f;
        }
    }
}
