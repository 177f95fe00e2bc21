using UnityEngine;

public class destroyer : MonoBehaviour
{
    // destroys an object if it triggers with another object with a tag destroyer
    public void OnTriggerEnter(Collider other)
    {
        // Same behavior as DestroyerContactHandler: only this object is removed.
        if (other.tag == "Destroyer")
        {
            Destroy(gameObject);
        }
    }
}
