using UnityEngine;
using UnityEngine.UI;

public class tilt : MonoBehaviour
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
    /// Switches to tilt steering by hiding both touch panels; tilt2 does the reverse.
    /// </summary>
    public void changeControllers()
    {
        TouchControlsLeft.SetActive(false);
        TouchControlsRight.SetActive(false);
        TiltControls.SetActive(true);

    }

}
