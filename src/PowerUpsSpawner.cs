/*
 * While the game is in play, repeatedly spawns a random power-up at an x position that moves
 * further along after each spawn.
 */
using UnityEngine;

public class PowerUpsSpawner : MonoBehaviour
{
	public GameObject[] PowerUpPrefab;
	private float tileZValue = 200;
	int rn;
	public  float SpawnDistance;

	// Update is called once per frame
	void Update()
	{
		rn= Random.Range(17, -15); 
	}

	void Start()
	{
		InvokeRepeating("spawnTile", 1.5f, 1.1f);
	}

	public void spawnTile()
	{
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
		{
			Vector3 tilePosition = new Vector3(tileZValue, 1f, rn);

			// Integer Random.Range excludes 3, so only indices 0 to 2 are used and the array needs
			// at least three prefabs.
			Instantiate(PowerUpPrefab[Random.Range(0, 3)], tilePosition, Quaternion.identity);
			tileZValue += SpawnDistance;

		}
	}
}
