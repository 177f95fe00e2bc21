/*
 * Each frame turns the object about its y axis by horizontal input times rotateSpeed, and moves it
 * along its facing by vertical input times speed through SimpleMove.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{

    public float rotateSpeed;
    public float speed;
    public Animator animator;


    void Update()
    {
        CharacterController controller = GetComponent<CharacterController>();
        transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);

        Vector3 forward = transform.TransformDirection(Vector3.forward);

        float curSpeed = speed * Input.GetAxis("Vertical");
        controller.SimpleMove(forward * curSpeed);
    }
}
