/*
 * Drives the player during a run. On enable it registers itself with GameManager, each frame it
 * clamps its z position and y rotation to inspector limits, and it reacts to trigger contacts.
 * Bombs and lost lives switch the game to GAME_OVER and show that screen. Magnet, double-coin and
 * nos pickups show their indicators and set the shared power-up flag on GameController. Lives
 * start at 5, and each counted hit blocks further hits for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Player : MonoBehaviour 
{
    public AudioSource BiteSound;
    public Transform FollowedObject { get; set; }
    public int Lives { get; set; }
    public GameObject dangerSheet;
    public GameObject BombExplosion;
    /// <summary>
    /// Cleared on each counted hurdle or shark hit and set back by MakeReadyToCrash two seconds
    /// later, so contacts within that window cost no life.
    /// </summary>
    private bool isReadyToCrash = true;
    public float screenlimitright;
    public float screenlimitleft;
    public float LeftRotationLimit;
    public float RightRotationLimit;

    public GameObject SpeedUp;
    public GameObject Magnet;
    public GameObject DoubleCoins;
    public GameObject Nos;
    public Image FillAmountMagnet;
    public Image FillAmountCoins;
    public Image FillAmountSpeed;

    void Start() 
    {
        Lives = 5;   
    }

    void OnEnable()
    {
        GameManager.player = this;
        // A direct child named FollowedObject is looked up by name, and the property stays null
        // when no such child exists.
        FollowedObject = transform.Find("FollowedObject");
    }

    public IEnumerator ShowDangerSheet()
    {
        dangerSheet.SetActive(true);
        // The sheet stays visible for 0.4 seconds of scaled time per hit.
        yield return new WaitForSeconds(0.4f);
        dangerSheet.SetActive(false);
    }

    public void HideDangerSheet()
    {
        dangerSheet.SetActive(false);
    }

    private void Update()
    {
        // The sideways limits act on z, so movement along x is not limited.
        if (transform.position.z > screenlimitright)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, screenlimitright);
        }

        if (transform.position.z < screenlimitleft)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, screenlimitleft);
        }

        // eulerAngles.y reads from 0 to 360, so both limits must be in that range; for example, a
        // turn of 10 degrees to the left reads as 350.
        if (transform.eulerAngles.y >= RightRotationLimit)
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, RightRotationLimit, transform.eulerAngles.z);

        if (transform.eulerAngles.y <= LeftRotationLimit)
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, LeftRotationLimit, transform.eulerAngles.z);
    }

    public void ChangeCameraView()
    {
        // Each call adds 180 degrees to the child's local yaw and sets x and z to zero, so two
        // calls bring back the first view.
        FollowedObject.localEulerAngles = new Vector3(0, FollowedObject.localEulerAngles.y + 180, 0);
    }

    public void OnTriggerEnter(Collider other)
    {
        // A bomb ends the run whatever the lives left, after the half-second wait in Explode.
        if (other.gameObject.tag == "Bomb" &&  Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
           BombExplosion.SetActive(true);
            Handheld.Vibrate();

            StartCoroutine(Explode());
        }

        if (other.gameObject.tag == "Magnet" &&  Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            Magnet.SetActive(true);
            FillAmountMagnet.fillAmount = 1;
            GameController.Instance.PowerUpCheck = true;
        }

        if (other.gameObject.tag == "DoubleCoins" &&  Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            DoubleCoins.SetActive(true);
            FillAmountCoins.fillAmount = 1;
            GameController.Instance.PowerUpCheck = true;
        }

        if (other.gameObject.tag == "Nos" &&  Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            GameController.Instance.PowerUpCheck = true;
            SpeedUp.SetActive(true);
            Nos.SetActive(true);
            FillAmountSpeed.fillAmount = 1;

            // After eight seconds NosOff hides only the Nos object, while SpeedUp stays active.
            StartCoroutine(NosOff());
        }


        // A hurdle takes a life whatever the game status; only the danger sheet and the game-over
        // step need GAME_PLAY.
        if 
        (
            other.gameObject.CompareTag("Hurdle") 
            && 
            isReadyToCrash 
        )
        {
            // The life is taken before the Lives == 0 test, so the last hit ends the game in the
            // same call; for example, 1 life left drops to 0 and GAME_OVER is shown at once.
            if (Lives > 0)
            {
                Lives--;
                isReadyToCrash = false;
                Invoke(nameof(MakeReadyToCrash), 2);
               
                Handheld.Vibrate();
            }

            if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                StartCoroutine(ShowDangerSheet());
            }

            if (Lives == 0 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                HideDangerSheet();
                Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_OVER;
                GameManager.UI.Show(SCREEN_NAME.GAME_OVER);
            }
        }

        // Sharks follow the hurdle path but play the bite sound and delay game over through Fail's
        // half-second wait.
        if 
        (
            other.gameObject.CompareTag("Sharks") 
            && 
            isReadyToCrash 
        )
        {
            if (Lives > 0)
            {
                BiteSound.Play();
                Lives--;
                isReadyToCrash = false;
                Invoke(nameof(MakeReadyToCrash), 2);
               
                Handheld.Vibrate();
            }

            if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                StartCoroutine(ShowDangerSheet());
            }

            if (Lives == 0 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                HideDangerSheet();
                StartCoroutine(Fail());
            }
        }


    }

    public IEnumerator Fail()
    {
        yield return new WaitForSeconds(0.5f);
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_OVER;

        GameManager.UI.Show(SCREEN_NAME.GAME_OVER);
    }


    public IEnumerator NosOff()
    {
        yield return new WaitForSeconds(8.0f);

        Nos.SetActive(false);
    }

    public IEnumerator Explode()
        {  
            // WaitForSeconds counts scaled time, so setting timeScale to 0 only after the wait and
            // the screen keeps this coroutine from stalling.
            yield return new WaitForSeconds(0.5f);
            Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_OVER;

                    GameManager.UI.Show(SCREEN_NAME.GAME_OVER);
            
            Time.timeScale = 0f;
            
            BombExplosion.SetActive(false);

        }

        public void MakeReadyToCrash()
        {
            isReadyToCrash = true;
        }

   
}
