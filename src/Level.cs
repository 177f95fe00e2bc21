using UnityEngine;

/// <summary>
/// Holds the per-level time limit and spawn point, which GameController reads on start.
/// </summary>
public class Level : MonoBehaviour
{
    public float LevelTime;
    public Transform playerSpawningPoint;
    private void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void NextParkingZone()
    {
       
    }
}
