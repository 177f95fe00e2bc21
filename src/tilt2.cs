using UnityEngine;
using UnityEngine.UI;

public class tilt2 : MonoBehaviour
{
    public GameObject TouchControlsLeft;
    public GameObject TiltControls;
    public GameObject TouchControlsRight;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }
    /// <summary>
    /// Restores touch steering by turning both touch panels on and the tilt panel off; tilt does
    /// the reverse.
    /// </summary>
    public void changeControllers()
    {
        TouchControlsLeft.SetActive(true);
        TiltControls.SetActive(false);
        TouchControlsRight.SetActive(true);

    }
}
