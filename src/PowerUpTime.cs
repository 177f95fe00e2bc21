using UnityEngine;
using UnityEngine.UI;

public class PowerUpTime : MonoBehaviour
{
	public Image FillAmount;

	// Start is called before the first frame update
	void Start()
	{
		GameController.Instance.PowerUpCheck = true;
		FillAmount.fillAmount = 1;
	}

	// Update is called once per frame
	void Update()
	{
		// Drains by a fixed 0.004 per frame rather than per second: the bar empties in 250 played
		// frames, and faster on higher frame rates.
		if (FillAmount.fillAmount > 0 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
		{
			FillAmount.fillAmount -= .004f;
		}
		if (FillAmount.fillAmount <= 0 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
		{
			GameController.Instance.Magnet = false;
			GameController.Instance.CoinsPowerUpValue = 1;
			// Deactivating stops Update, so the reset runs once per activation.
			this.gameObject.SetActive(false);
			GameController.Instance.PowerUpCheck = false;
		}


	}
}
