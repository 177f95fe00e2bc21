using UnityEngine;

public class GameTest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Test scene opens on the main menu.
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
    }

    // Update is called once per frame
    void Update()
    {
        // Test keys: M shows the main menu and S the selection menu, at any time.
        if (Input.GetKeyDown(KeyCode.M))
            GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);

        if (Input.GetKeyDown(KeyCode.S))
            GameManager.UI.Show(SCREEN_NAME.SELECTION_MENU);

    }
}
