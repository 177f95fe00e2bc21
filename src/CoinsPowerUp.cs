/*
 * On player contact, sets the shared coin value to 4 and plays a sound; after 15 seconds it sets
 * the value back to 1 and hides this pickup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsPowerUp : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameController.Instance.CoinsPowerUpValue = 4;
            gameObject.GetComponent<AudioSource>().Play();
            StartCoroutine(LoseTime());
            
        }
    }
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(15);
            GameController.Instance.CoinsPowerUpValue=1;
            // Deactivating this object stops its coroutines, so the loop runs only once.
            gameObject.SetActive(false);
        }
    }
}
