/*
 * Every 4 seconds during play, spawns a random tile prefab at the current x offset, then moves the
 * offset 360 units further along.
 */
using UnityEngine;

public class prefab : MonoBehaviour
{
	public GameObject[] tilePrefab;
	public float tileZValue = 370.5f;

	void Start()
	{
		InvokeRepeating("spawnTile", 4.5f, 4f);
	}

	public void spawnTile()
	{
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
		{
			Vector3 tilePosition = new Vector3(tileZValue, -0.3225438f, 0f);

			Instantiate(tilePrefab[Random.Range(0, tilePrefab.Length)], tilePosition, Quaternion.identity);
			tileZValue += 360f;
		}
	}
}
