/*
 * Holds four inspector-set fields and has no behaviour of its own.
 */
using UnityEngine;

public class lookat : MonoBehaviour
{
    public Vector3 dir;
    public float angle;
    public GameObject arrow;
    public GameObject target;
}
