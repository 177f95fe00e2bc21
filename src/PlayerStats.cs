using UnityEngine;

/// <summary>
/// Keeps the running score for the current run; Start resets it to zero each time the component
/// starts.
/// </summary>
public class PlayerStats : MonoBehaviour
{
	int currentScore;
	int currentFuel;
	// Use this for initialization
	void Start () {
		currentScore = 0;
		currentFuel = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AddScore(int score){
		currentScore += score;
	}


	public void AddFule(){
		currentFuel++;
	}
	public int GetFule(){
		return currentFuel;
	}
	public int GetScore(){
		return currentScore;
	}
}
