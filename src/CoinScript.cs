using UnityEngine;

public class CoinScript : MonoBehaviour
{
    private int scoreValue;


    public float rotationSpeed = 40f;

    void Start()
    {
        // checking if coin value is 1 or 4
        scoreValue = GameController.Instance.CoinsPowerUpValue;
    }
    void Update()
    {
        // if coin value is 1 or 4
        scoreValue = GameController.Instance.CoinsPowerUpValue;
            // roatating coin
            transform.Rotate(Vector3.up, rotationSpeed * (Time.deltaTime));
        
    }
    void OnTriggerEnter(Collider other)
    {
        // if destroyed bye destroyer destroy
        if (other.gameObject.tag == "Destroyer")
        {
            Destroy(gameObject);
        }
        // if player collides
        if (other.gameObject.tag == "Player")
        {
            GameController.Instance.AddScore(scoreValue);
            // play coin audio
            gameObject.GetComponent<AudioSource>().Play();

            // Hidden at once, but destroyed after 2 s so the pickup sound can finish.
            gameObject.GetComponent<MeshRenderer>().enabled = false;

            // then destroy
            Destroy(gameObject, 2f);
        }

    }
}
