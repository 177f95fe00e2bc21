/*
 * Sets the local position of this object's RectTransform, either fully from a Vector2 or only its
 * y while keeping x.
 */
using UnityEngine;
using UnityEngine.UI;
public class TweenTest : MonoBehaviour
{
    public float fromValue;
    public float toValue;
    void Start()
    {

    }


    public void UpdateScoreDisplay(Vector2 newValue)
    {
        // Turning a Vector2 into the Vector3 position sets z to 0.
        this.GetComponent<RectTransform>().localPosition = newValue;

    }

    public void UpdateScoreDisplayY(float newValue)
    {
        this.GetComponent<RectTransform>().localPosition = new Vector2(this.GetComponent<RectTransform>().localPosition.x, newValue);

    }
}
