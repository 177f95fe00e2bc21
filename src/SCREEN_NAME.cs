/// <summary>
/// The screens that the UI manager shows; SELECTION_MENU is the level selection.
/// </summary>
public enum SCREEN_NAME
{
    MAIN_MENU,
    SELECTION_MENU,
    SETTINGS,
    LOADING,
    GAME_PLAY,
    PAUSE,
    GAME_OVER,
    LEVEL_COMPLETE
}
