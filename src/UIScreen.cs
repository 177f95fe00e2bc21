using UnityEngine;

/// <summary>
/// Base of every screen; screenName is set in the Inspector to the screen it is.
/// </summary>
public class UIScreen : MonoBehaviour
{
    public SCREEN_NAME screenName;
}
