/// <summary>
/// The state of a run, kept by GameManager; MAIN_MENU first, so it is the default.
/// </summary>
public enum GAME_STATUS
{
    MAIN_MENU,
    GAME_PLAY,
    PAUSE,
    GAME_OVER,
    SUCCESS
}
