/*
 * Every 4 seconds after a 4.5 second delay, spawns a random tile at height zero during play only,
 * then advances the x offset by 360.
 */
using UnityEngine;

public class prefab2 : MonoBehaviour
{

	public GameObject[] tilePrefab;
	private float tileZValue = 370.5f;
	void Start()
	{
		InvokeRepeating("spawnTile", 4.5f, 4f);
	}


	public void spawnTile()
	{
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
		{
			Vector3 tilePosition = new Vector3(tileZValue, 0f, 0f);

			Instantiate(tilePrefab[Random.Range(0, tilePrefab.Length)], tilePosition, Quaternion.identity);
			tileZValue += 360f;

		}
	}
}
