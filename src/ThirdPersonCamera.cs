using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour
{
    public float distanceAway;
    public float distanceUp;
    public float smooth;

    Vector3 m_TargetPosition;
    Transform follow;

    void Start()
    {
        // An object tagged Player must exist when this starts.
        follow = GameObject.FindWithTag("Player").transform;
    }

    /// <summary>
    /// LateUpdate runs after the rider has moved this frame, so the camera follows the rider's
    /// final position.
    /// </summary>
    void LateUpdate()
    {
        // position is distanceAway behind the target and distanceUp above it
        m_TargetPosition = follow.position + Vector3.up * distanceUp - follow.forward * distanceAway;

        // making a smooth transition between it's current position and the postion it wants to be in
        transform.position = Vector3.Lerp(transform.position, m_TargetPosition, Time.deltaTime * smooth);

        // Make sure the camera is looking at the target
        transform.LookAt(follow);
    }
}
