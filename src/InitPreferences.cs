/*
 * On the first run, when the stored first-time flag does not read true, this sets that flag and
 * writes starting values: cars 2 to 5 as not locked, the ad counter, level 1, zero stars and
 * coins, and ten per-level star entries. Later runs leave all saved values as they are.
 */
using UnityEngine;

public class InitPreferences : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME))
        {
            PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);

            // cars unlocked or not
            PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_CAR2, false);
            PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_CAR3, false);
            PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_CAR4, false);
            PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_CAR5, false);
            
            // set first time default values
            PlayerPrefs.SetInt(AppConstants.INTERSTITIAL_AD, 0);
            PlayerPrefs.SetInt(AppConstants.LEVEL, 1);
            PlayerPrefs.SetInt(AppConstants.LEVEL_STARS, 0);
            PlayerPrefs.SetInt(AppConstants.TOTAL_STARS, 0);
            PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 0);

            for (int i = 1; i <= 10; i++)
            {
                // Each per-level key is the level-stars key with the level number appended, so
                // level 3 is stored under LEVEL_STARS + "3" and starts at 0.
                PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + i.ToString(), 0);
            }
        }
    }
}
