/*
 * During play, spawns tilePrefab every 1.1 seconds after a 1.5 second delay at height -2, along x
 * starting at 80.
 */
using UnityEngine;
using DesignPattern;
public class FuleSpawn : MonoBehaviour
{
    public GameObject tilePrefab;
    int rn;

    float tileZValue = 80f;

    private void Update()
    {
        rn = Random.Range(20, -20);
    }
    void Start()
    {
       
        InvokeRepeating("spawnTile", 1.5f, 1.1f);
    }

    public void spawnTile()
    {
        if (GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            // The random z that Update sets each frame goes into the spawn position.
            Vector3 posToSpawn = new Vector3(tileZValue, -2, rn);

            Instantiate(tilePrefab, posToSpawn, Quaternion.identity);
            // Each spawn is 400 units past the last one.
            tileZValue = tileZValue + 400f;
        }
    }
}
