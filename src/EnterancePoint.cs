using UnityEngine;

/// <summary>
/// Colors are set in the Inspector; both trigger handlers take no action.
/// </summary>
public class EnterancePoint : MonoBehaviour
{
    // Colors for the entrance point to identify the entrance,exit and correct and wrong entrance points
    [SerializeField]
    private Color correctEnteranceColor;
    [SerializeField]
    private Color wrongEnteranceColor;
    [SerializeField]
    private Color exitColor;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
     
    }
    void OnTriggerExit(Collider other)
    {
        
    }
}
