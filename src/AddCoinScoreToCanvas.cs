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
        // Rewrites the label every frame with the run's score, which coins add to.
        gameObject.GetComponent<Text>().text = "X " + GameController.Instance.GetScore().ToString();
    }
}
