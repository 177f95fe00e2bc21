/*
 * Extends MonoBehaviour but adds no fields or behaviour of its own.
 */
using UnityEngine;

public class ParkingZone : MonoBehaviour
{
}
