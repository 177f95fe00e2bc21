using UnityEngine;
using UnityEngine.UI;
public class AddCoinScoreToCanvas : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the label every frame, so it needs a Player-tagged object with PlayerStats.
        gameObject.GetComponent<Text>().text = "X " + GameObject.FindWithTag("Player").GetComponent<PlayerStats>().GetScore().ToString();
    }
}
