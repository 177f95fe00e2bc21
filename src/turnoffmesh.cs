/*
 * Stops drawing its mesh when the player enters the trigger, while the collider stays active.
 */
using UnityEngine;

public class turnoffmesh : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
