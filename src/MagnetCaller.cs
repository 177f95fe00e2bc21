using UnityEngine;

public class MagnetCaller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" &&  Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            // Sets the shared flag that every magnet reads. The pickup then hides itself, so it
            // triggers once.
            GameController.Instance.Magnet = true;
            gameObject.GetComponent<AudioSource>().Play();
            this.gameObject.SetActive(false);
        }

    }
}
