/*
 * Each test starts a level through the SceneTest helpers and usually waits 2.1 seconds or more. It
 * then sets game state directly, such as the timer, lives, the fuel bar fill or object positions,
 * and steps at least one frame so the game reacts. The checks read GameManager, PlayerPrefs and UI
 * objects. A hit is staged by moving the vehicle onto a named child of the level, or by cloning a
 * spawner's template at the vehicle's position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : SceneTest
{
    /// <summary>
    /// Level numbers start at 1 and the levels array at 0, so level 1 reads levels[0];
    /// Transform.Find with a plain name searches only direct children and gives null when none
    /// matches.
    /// </summary>
    static Transform InLevel(int level, string name) => GameController.Instance.levels[level - 1].transform.Find(name);

    [Theory]
    [InlineData(2, 3)]
    [InlineData(3, 2)]
    public void LivesFollowTheMode(int mode, int lives)
    {
        Play(1, mode);
        Assert.Equal(lives, GameManager.player.Lives);
    }

    [Fact]
    public void HowToPlayShowsOnlyOnLevelOne()
    {
        Play(2);
        Wait(2.1f);
        Assert.False(Find<GamePlayUI>().howtoplayImage.activeSelf);
    }

    /// <summary>
    /// The cases sit on the edges of the star table: 5 seconds left still earns one star, while 4
    /// earns none.
    /// </summary>
    [Theory]
    [InlineData(15, 3)]
    [InlineData(10, 2)]
    [InlineData(5, 1)]
    [InlineData(4, 0)]
    public void StarsFollowTheSecondsLeft(float secondsLeft, int stars)
    {
        Play(1);
        Wait(2.1f);
        GameManager.TIMER.RemainingTime = secondsLeft;
        // Putting the vehicle on the level's Finish child and stepping one frame is what completes
        // the level.
        Vehicle.position = InLevel(1, "Finish").position;
        Frame();
        Assert.Equal(stars, Game.levelStars);
        Assert.Equal(stars, Find<LevelComplete>().stars.Count(s => s.activeSelf));
    }

    [Fact]
    public void OnlyTheHighestLevelUnlocksTheNextAndTheBestStarsStay()
    {
        // Level 3 is already unlocked and level 2 already holds 3 stars, so finishing level 2 with
        // 6 seconds left, worth one star, must change neither value.
        PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
        PlayerPrefs.SetInt(AppConstants.LEVEL, 3);
        PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + "2", 3);
        Play(2);
        Wait(2.1f);
        GameManager.TIMER.RemainingTime = 6;
        Vehicle.position = InLevel(2, "Finish").position;
        Frame();
        Assert.Equal(3, PlayerPrefs.GetInt(AppConstants.LEVEL));
        Assert.Equal(3, PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + "2"));

        // Next leads into level 3, the highest unlocked; finishing it with the timer untouched
        // gives 3 stars and raises the unlocked level to 4.
        Click("LevelComplete.OnNextButton");
        Frame();
        Wait(2.1f);
        Vehicle.position = InLevel(3, "Finish").position;
        Frame();
        Assert.Equal(4, PlayerPrefs.GetInt(AppConstants.LEVEL));
        Assert.Equal(3, PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + "3"));
    }

    [Fact]
    public void AHitGivesTwoSecondsOfGrace()
    {
        Play(1);
        Wait(2.1f);
        GameObject hurdle = Find<SpawnHurdle>().tilePrefab;
        Spawn(hurdle, Vehicle.position);
        Frame();
        // The second hit lands one second after the first, inside the grace period, so lives stay
        // at 4; the third lands about 2.1 seconds after the first and costs a life.
        Wait(1);
        Spawn(hurdle, Vehicle.position);
        Frame();
        Assert.Equal(4, GameManager.player.Lives);
        Wait(1.1f);
        Spawn(hurdle, Vehicle.position);
        Frame();
        Assert.Equal(3, GameManager.player.Lives);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LosingTheLastLifeEndsTheRunASharkHalfASecondLater(bool shark)
    {
        Play(1);
        Wait(2.1f);
        GameManager.player.Lives = 1;
        // A shark bite plays its sound while the run is still in play, and game over follows half
        // a second later; a hurdle ends the run in the same frame.
        if (shark)
        {
            InLevel(1, "Shark3").position = Vehicle.position;
            Frame();
            Assert.Equal(GAME_STATUS.GAME_PLAY, Game.gameStatus);
            Assert.True(GameManager.player.BiteSound.isPlaying);
            Wait(0.5f);
        }
        else
        {
            Spawn(Find<SpawnHurdle>().tilePrefab, Vehicle.position);
            Frame();
        }
        Assert.Equal(0, GameManager.player.Lives);
        Assert.Equal(GAME_STATUS.GAME_OVER, Game.gameStatus);
        Assert.Equal("GAME_OVER", Shown);
    }

    [Fact]
    public void ABombEndsTheRunAndHoldsTime()
    {
        Play(1);
        Wait(2.1f);
        InLevel(1, "Bomb").position = Vehicle.position;
        Frame();
        Assert.True(GameManager.player.BombExplosion.activeSelf);
        // Half a second after the explosion the run is over with timeScale at 0, so the timer text
        // stays the same through the next two seconds.
        Wait(0.5f);
        Assert.Equal("GAME_OVER", Shown);
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameManager.player.BombExplosion.activeSelf);
        string timer = GameManager.TIMER.GUITimer.text;
        Wait(2);
        Assert.Equal(timer, GameManager.TIMER.GUITimer.text);
    }

    [Fact]
    public void ReviveIsRefusedWithoutCoinsOrWithoutAVideo()
    {
        Play(1);
        Wait(3);
        var fuel = Find<FuelScript>();
        // A fill this small runs out on the next frame, so the revive offer is open before either
        // button is clicked.
        fuel.loadingBar.fillAmount = 0.00001f;
        Frame();
        // With 99 coins the coin revive is refused: the warning shows and the total is left at 99.
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 99);
        Click("FuelScript.ReviveWithCoins");
        Assert.True(fuel.warning.activeSelf);
        Assert.Equal(99, PlayerPrefs.GetInt(AppConstants.TOTAL_COINS));
        ConsoliAds.Instance.adsAvailable = false;
        Click("FuelScript.ShowRewardedVideo");
        Assert.True(fuel.WarningRew.activeSelf);
        Assert.Equal(GAME_STATUS.GAME_OVER, Game.gameStatus);
        Assert.True(fuel.ShowAd.activeSelf);
    }

    [Fact]
    public void TheFuelAlarmRunsOnlyBelowThreeTenthsInPlay()
    {
        Play(1);
        Wait(3);
        var fuel = Find<FuelScript>();
        var alarm = fuel.fuel.GetComponent<Animator>();
        // Sets the fill and steps one frame before it reads whether the alarm Animator is enabled;
        // the threshold lies between 0.29 and 0.31.
        bool AlarmAt(float fill)
        {
            fuel.loadingBar.fillAmount = fill;
            Frame();
            return alarm.enabled;
        }
        Assert.False(AlarmAt(0.31f));
        Assert.True(AlarmAt(0.29f));
        Game.gameStatus = GAME_STATUS.PAUSE;
        Assert.False(AlarmAt(0.2f));
    }

    [Fact]
    public void TheTimerAtZeroOutsidePlayEndsNothing()
    {
        Play(1);
        Wait(2.1f);
        Game.gameStatus = GAME_STATUS.PAUSE;
        // While paused, the timer still counts down to 00:00, but the run does not end.
        GameManager.TIMER.RemainingTime = 1;
        Wait(1);
        Assert.Equal("00:00", GameManager.TIMER.GUITimer.text);
        Assert.Equal(GAME_STATUS.PAUSE, Game.gameStatus);
    }

    [Fact]
    public void PowerUpsWearOff()
    {
        Play(1);
        Wait(2.1f);
        GameObject[] prefabs = Find<PowerUpsSpawner>().PowerUpPrefab;
        Spawn(prefabs[0], Vehicle.position);
        GameObject doubleCoins = Spawn(prefabs[1], Vehicle.position);
        Spawn(prefabs[2], Vehicle.position);
        Frame();
        // After 8.5 seconds all three effects have worn off, yet the double-coins pickup object
        // stays active until some point in the next 7 seconds.
        Wait(8.5f);
        Player player = GameManager.player;
        Assert.False(GameController.Instance.Magnet);
        Assert.Equal(1, GameController.Instance.CoinsPowerUpValue);
        Assert.Equal(60f, Vehicle.GetComponent<ShipCamera>().m_shipMoveSpeed);
        Assert.False(player.Magnet.activeSelf || player.DoubleCoins.activeSelf || player.Nos.activeSelf);
        Assert.True(doubleCoins.activeSelf);
        Wait(7);
        Assert.False(doubleCoins.activeSelf);
    }
}
