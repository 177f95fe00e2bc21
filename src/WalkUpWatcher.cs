/*
 * Sets and logs a walking-up flag when PlayerWalkUp receives 1.
 */
using UnityEngine;

public class WalkUpWatcher : MonoBehaviour
{
	 bool walkingUp;
	public void PlayerWalkUp(int value)
	{
		
		
		if (value==1)
		{

			Debug.Log(value);
			walkingUp = true;
		
		}


    

	}

	private void Update()
	{
	}
}
