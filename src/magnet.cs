using UnityEngine;

public class magnet : MonoBehaviour
{
    GameObject player;

    // Use this for initialization
    void Awake()
    {
        // An object tagged Player must exist when Awake runs.
        player = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Within 40 units with the magnet on, Lerp by 10 * deltaTime closes about a sixth of the
        // gap per frame at 60 fps.
        if (Vector3.Distance(transform.position, player.transform.position) <= 40 && GameController.Instance.Magnet == true)
        {
            transform.position = Vector3.Lerp(transform.position, player.transform.position, 10 * Time.deltaTime);
        }
    }
    
}
