/*
 * Holds string keys for a first-time flag, ads, levels, car locks, stars and coins; the fields are
 * static but not readonly, so any code can reassign them.
 */
using UnityEngine;

public class AppConstants
{
    public static string IS_FIRST_TIME = "IS_FIRST_TIME";
    public static string INTERSTITIAL_AD = "INTERSTITIAL_AD";
    public static string LEVEL = "LEVEL";
    /// <summary>
    /// Lock keys exist for cars 2 to 5 only; no key is declared for a first car.
    /// </summary>
    public static string IS_LOCKED_CAR2 = "IS_LOCKED_CAR2";
    public static string IS_LOCKED_CAR3 = "IS_LOCKED_CAR3";
    public static string IS_LOCKED_CAR4 = "IS_LOCKED_CAR4";
    public static string IS_LOCKED_CAR5 = "IS_LOCKED_CAR5";
    public static string LEVEL_STARS = "LEVEL_STARS";
    public static string TOTAL_STARS = "TOTAL_STARS";
    public static string TOTAL_COINS = "TOTAL_COINS";

    
}
