using UnityEngine;

public class Instiat : MonoBehaviour {
    float xPosition = 0;
    public GameObject prefab;

	// Use this for initialization
	void Start () {
        // Spawns one prefab at the origin, since xPosition is still 0 when Start runs.
        Instantiate(prefab, new Vector3(xPosition, 0, 0), Quaternion.Euler(0, 0, 0));
	}
	
	// Update is called once per frame
	void Update () {
        xPosition = xPosition + 1;
        
    }
}
