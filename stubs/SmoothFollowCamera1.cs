// Stand-in for the smooth follow camera asset: after the frame's moves the camera eases to a
// point behind and above its target and looks at it.
using UnityEngine;

public class SmoothFollowCamera1 : MonoBehaviour
{
    public Transform target;
    public float distance = 20f;
    public float height = 8f;
    public float damping = 6f;

    void LateUpdate()
    {
        if (target == null)
            return;
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
