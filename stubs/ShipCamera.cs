// Stand-in for the ship controller asset on the player's vehicle (the object named "Gas"): in
// play it moves its object forward along +x at m_shipMoveSpeed per second, and sideways along z
// while its left or right touch button is held.
using UnityEngine;

public class ShipCamera : MonoBehaviour
{
    public float m_shipMoveSpeed = 60f;
    public float m_shipSideSpeed = 20f;
    public PressButton leftButton;
    public PressButton rightButton;

    void Update()
    {
        if (GameManager.Instance.gameStatus != GAME_STATUS.GAME_PLAY)
            return;
        float side = (rightButton.pressing ? 1 : 0) - (leftButton.pressing ? 1 : 0);
        transform.position += new Vector3(m_shipMoveSpeed, 0, side * m_shipSideSpeed) * Time.deltaTime;
    }
}
