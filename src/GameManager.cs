using UnityEngine;
using DesignPattern;

/// <summary>
/// Kept across scene reloads, so the chosen level, vehicle, mode and status carry into the
/// reloaded scene. currentLevel and selectedVehicle are 1-based; modes 1 to 3 give 5, 3 and 2 lives.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public GAME_STATUS gameStatus;
    public int currentLevel = 1;
    public int levelStars;
    public int selectedVehicle = 1;
    public int mode = 1;
    public AudioSource buttonSound;

    // Each scene's UI manager, player and timer register themselves here.
    public static UIManager UI;
    public static Player player;
    public static Timer TIMER;
}
