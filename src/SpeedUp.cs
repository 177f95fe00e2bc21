/*
 * Pickup that, when the player enters its trigger, raises m_shipMoveSpeed on the ShipCamera of the
 * "Gas" object to 110. It plays its sound and hides its second child, and after 8 seconds it sets
 * the speed back to 60.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeedUp : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (GameObject.Find("Gas") != null)
            {
                GameObject.Find("Gas").GetComponent<ShipCamera>().m_shipMoveSpeed = 110.0f;
            }
            // Each pickup runs its own timer, so a second pickup does not move back the reset that
            // the first one started.
            StartCoroutine(LoseTime());

            gameObject.GetComponent<AudioSource>().Play();
            gameObject.transform.GetChild(1).gameObject.SetActive(false);

        }
    }
    IEnumerator LoseTime()
    {
        yield return new WaitForSeconds(8f);
        if (GameObject.Find("Gas") != null)
        {
            GameObject.Find("Gas").GetComponent<ShipCamera>().m_shipMoveSpeed = 60.0f;
        }

    }
}
