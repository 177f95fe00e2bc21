using UnityEngine;

public class DestroyerContactHandler : MonoBehaviour
{
    // destroy a obect if it collides with another object with a tag destroyer
    void OnTriggerEnter(Collider coll)
    {
        // Removes only this object; the Destroyer itself is left alone.
        if (coll.tag == "Destroyer")
        {
            Destroy(gameObject);
        }
    }
}
