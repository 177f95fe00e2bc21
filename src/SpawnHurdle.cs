/*
 * Once play has started, spawns the prefab every 1.1 seconds after a 1.5 second delay. Each spawn
 * uses the z offset picked on the latest frame and sits 300 units further along x than the one
 * before.
 */
using UnityEngine;

public class SpawnHurdle : MonoBehaviour
{
    public GameObject tilePrefab;
    int rn; //random number
    private float tileZValue = 200f;

    // Update is called once per frame
    void Update()
    {
        rn = Random.Range(20, -20);

    }
    void Start()
    {
        InvokeRepeating("spawnTile", 1.5f, 1.1f);
    }
    public void spawnTile()
    {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {


            Vector3 tilePosition = new Vector3(tileZValue, -2, rn);
            Instantiate(tilePrefab, tilePosition, Quaternion.identity);

            // Grows only when a spawn happens, so the x positions go 200, 500, 800 even with
            // pauses in between.
            tileZValue += 300;
        }
    }
}
