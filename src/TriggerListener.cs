using UnityEngine;

public class TriggerListener : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Takes no parameter and does nothing on trigger contact.
    /// </summary>
    public void OnTriggerEnter()
    {
    }
}
