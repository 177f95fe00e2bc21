using UnityEngine;

namespace DesignPattern
{
    /// <summary>
    /// Shows one screen at a time; registers itself as GameManager.UI.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public UIScreen[] screens;

        void Awake()
        {
            GameManager.UI = this;
        }

        public void Show(SCREEN_NAME screenName)
        {
            // The others go first, so the shown screen's OnEnable comes last.
            foreach (UIScreen screen in screens)
            {
                if (screen.screenName != screenName)
                {
                    screen.gameObject.SetActive(false);
                }
            }
            GetUI(screenName).gameObject.SetActive(true);
        }

        public UIScreen GetUI(SCREEN_NAME screenName)
        {
            foreach (UIScreen screen in screens)
            {
                if (screen.screenName == screenName)
                {
                    return screen;
                }
            }
            return null;
        }
    }
}
