/*
 * A pause screen whose enable hook and next-button handler have empty bodies.
 */
using UnityEngine;

public class GamePause : UIScreen
{
    void OnEnable()
    {
    }

    public void OnNextButton()
    {
       
    }
}
