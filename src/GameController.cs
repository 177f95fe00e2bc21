/*
 * Prepares the scene from GameManager's state. In the main menu it shows the menu and the
 * selection objects. In play it activates the chosen vehicle and level, places the player, points
 * the camera, sets lives and the timer, then starts the countdown. It also keeps the run's score
 * and the coin value that coins read. Other scripts reach it through a static Instance set in
 * Awake.
 */
using UnityEngine;
using DesignPattern;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// The first instance to run Awake keeps this reference, and later instances leave it
    /// unchanged.
    /// </summary>
    public static GameController Instance;

    public bool Magnet = false;
    public bool PowerUpCheck=false;
    public int CoinsPowerUpValue;
    public Level[] levels;
    public GameObject[] vehicles;
    public GameObject selectionSceneObject;
    public GameObject ObjectsSpanwer;
    /// <summary>
    /// Starts at 0 for each controller and only changes through AddScore.
    /// </summary>
    private int score = 0;


    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Clears the run's state: coin value back to 1, magnet off, and level stars reset on
        // GameManager.
        CoinsPowerUpValue = 1;
        Magnet = false;
        GameManager.Instance.levelStars = 0;
        // A status other than MAIN_MENU or GAME_PLAY runs neither branch, so the scene objects
        // keep their editor state.
        if (GameManager.Instance.gameStatus == GAME_STATUS.MAIN_MENU)
        {
            GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
            selectionSceneObject.SetActive(true);
            ObjectsSpanwer.SetActive(false);
        }
        else if (GameManager.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            GameManager.UI.Show(SCREEN_NAME.GAME_PLAY);
            selectionSceneObject.SetActive(false);
            ObjectsSpanwer.SetActive(true);
            // Activating the vehicle selected by the user
            vehicles[GameManager.Instance.selectedVehicle - 1].SetActive(true);

            // Disables every level first so that only the current one is active. currentLevel and
            // selectedVehicle count from 1, so a value of 1 picks index 0.
            foreach (Level obj in levels)
            {
                obj.gameObject.SetActive(false);
            }
            levels[GameManager.Instance.currentLevel - 1].gameObject.SetActive(true);
            // The camera targets the player's FollowedObject; FindObjectOfType takes the first
            // SmoothFollowCamera1 it finds.
            FindObjectOfType<SmoothFollowCamera1>().target = GameManager.player.FollowedObject;
            // Setting the player spawning position for this perticular level
            GameManager.player.transform.position = levels[GameManager.Instance.currentLevel - 1].playerSpawningPoint.position;
            // The player takes both the position and the rotation of the spawning point.
            GameManager.player.transform.rotation = levels[GameManager.Instance.currentLevel - 1].playerSpawningPoint.rotation;
            // Setting the number of lives according to chosed mode
            switch (GameManager.Instance.mode)
            {
                // Mode 1 gives 5 lives, 2 gives 3 and 3 gives 2. Any other mode leaves Lives
                // unchanged.
                case 1:
                    GameManager.player.Lives = 5;
                    break;
                case 2:
                    GameManager.player.Lives = 3;
                    break;
                case 3:
                    GameManager.player.Lives = 2;
                    break;
            }
            // Setting the remaining time
            GameManager.TIMER.RemainingTime = levels[GameManager.Instance.currentLevel - 1].LevelTime;
            // The countdown runs as a coroutine on this controller, so it stops if this object is
            // disabled or destroyed.
            StartCoroutine(GameManager.TIMER.StartTime());
            // Shown last, after the gameplay screen has been requested.
            GameManager.UI.Show(SCREEN_NAME.LOADING);
        }


    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Adds 1 per coin normally or 4 under the power-up, then pushes the total to the gameplay
    /// screen. Example: a score of 10 plus 4 becomes 14.
    /// </summary>
    public void AddScore(int value)
    {
        score += value;
        ((GamePlayUI) GameManager.UI.GetUI(SCREEN_NAME.GAME_PLAY)).UpdateScore(score);
    }
    /// <summary>
    /// The coin label reads this every frame.
    /// </summary>
    public int GetScore()
    {
        return score;
    }
}
