/*
 * Drives the game scene step by step through the SceneTest helpers and checks, one test per job,
 * what the player sees and what is saved: menus, level selection, the HUD, timer, pickups, fuel,
 * hurdles, enemies, steering, cameras, level end, track tiles and shore masks. Most tests first
 * seed PlayerPrefs or place objects. They then advance time with Wait or Frame, or fire a UI
 * handler by name with Click, and assert on the shown screen name, GameManager status, saved
 * values and transforms. A pickup placed by Spawn is judged only after the Frame that follows it.
 * A removed object is detected with o == null, because a destroyed UnityEngine.Object equals null.
 */
using System.Linq;
using Ceto;
using Common.Containers.Interpolation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test for each job of shared/JOBS.md, numbered as there.</summary>
public class JobTests : SceneTest
{
    [Fact]
    public void J01_SplashFillsInTwoSecondsThenLoadsSceneOne()
    {
        // At 1.9 s of a two-second fill the bar stands at 1.9 / 2 = 0.95, checked to two decimals,
        // and scene 0 is still loaded; 0.2 s more passes the two-second mark.
        Wait(1.9f);
        Assert.Equal(0.95f, Program.splashBar.fillAmount, 2);
        Assert.Equal(0, Application.loadedLevel);
        Wait(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("MAIN_MENU", Shown);
    }

    [Fact]
    public void J02_FirstLaunchWritesDefaultsOnceAndLaterLaunchesKeepProgress()
    {
        // A real temporary file backs PlayerPrefs, so Engine.Reset and a second Program.Start read
        // back what the first launch wrote, as after a restart.
        string file = System.IO.Path.GetTempFileName();
        PlayerPrefs.file = file;
        Frame();
        Assert.True(PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME));
        Assert.Equal(1, PlayerPrefs.GetInt(AppConstants.LEVEL));
        Assert.Equal(0, PlayerPrefs.GetInt(AppConstants.TOTAL_COINS));
        // Progress made after the defaults; the second launch must neither reset the level to 1
        // nor drop the stars of level 10.
        PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + "10", 2);
        PlayerPrefs.SetInt(AppConstants.LEVEL, 4);

        Engine.Reset();
        // Setting the file again clears the prefs and reloads them from the saved key=value lines
        // before the game starts.
        PlayerPrefs.file = file;
        Program.Start();
        Frame();
        Assert.Equal(4, PlayerPrefs.GetInt(AppConstants.LEVEL));
        Assert.Equal(2, PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + "10"));
        // Detaching the file first stops later SetInt calls in other tests from writing to the
        // deleted path, since Save writes only while a path is set.
        PlayerPrefs.file = null;
        System.IO.File.Delete(file);
    }

    [Fact]
    public void J03_MainMenuShowsTotalsAndItsButtonsWork()
    {
        // J02 shows this flag true after a first launch, so setting it here makes the run behave
        // as a later launch and keep the values set below.
        PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
        PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + "1", 3);
        PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + "2", 2);
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 40);
        ToMenu();
        var menu = Find<MainMenu>();
        // Total stars are summed over the levels: 3 + 2 = 5.
        Assert.Equal("5", menu.totalStarsText.text);
        Assert.Equal("40", menu.totalCoinsText.text);

        Click("MainMenu.OnRateUsButton");
        Click("MainMenu.OnMoreGamesButton");
        // Application.OpenURL writes "OpenURL " plus the link to the console, which the log
        // captures; only the store prefixes are checked.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", log.ToString());
        Click("MainMenu.OnSettingsButton");
        Assert.Equal("SETTINGS", Shown);
        // Each button is clicked from the main menu, so the menu is shown again directly between
        // clicks.
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
        Click("MainMenu.OnPlayButton");
        Assert.Equal("SELECTION_MENU", Shown);
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
        Click("MainMenu.OnExitButton");
        // Application.Quit only sets Engine.quit, so the test process keeps running.
        Assert.True(Engine.quit);
        // AudioSource.isPlaying never goes back to false once Play is called, so this proves only
        // that some click played the sound.
        Assert.True(Game.buttonSound.isPlaying);
    }

    [Fact]
    public void J04_LevelSelectionUnlocksShowsStarsStartsOnlyUnlockedLevelsAndGoesBack()
    {
        PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
        // With level 3 the highest unlocked, levels 1 to 3 are open and level 4 is locked; the
        // stars total 3 + 1 = 4.
        PlayerPrefs.SetInt(AppConstants.LEVEL, 3);
        PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + "1", 3);
        PlayerPrefs.SetInt(AppConstants.LEVEL_STARS + "2", 1);
        ToMenu();
        Click("MainMenu.OnPlayButton");
        var selection = Find<LevelSelection>();
        Assert.Equal("4", selection.totalStarsText.text);
        // A level counts as locked when the third child of its lock object is active.
        bool Locked(int level) => selection.locks[level - 1].transform.GetChild(2).gameObject.activeSelf;
        Assert.Equal(new[] { false, false, false, true }, new[] { 1, 2, 3, 4 }.Select(Locked));
        int Stars(int level)
        {
            Transform stars = selection.locks[level - 1].transform.Find("Stars");
            // Counts the active star images under the child named Stars; level 3 has nothing saved
            // and shows 0.
            return Enumerable.Range(0, stars.childCount).Count(i => stars.GetChild(i).gameObject.activeSelf);
        }
        Assert.Equal(new[] { 3, 1, 0 }, new[] { 1, 2, 3 }.Select(Stars));

        // Level 4 is locked, so this click must leave the selection screen up and the status at
        // MAIN_MENU.
        Click("LevelSelection.OnLevelButton1", "4");
        Assert.Equal("SELECTION_MENU", Shown);
        Assert.Equal(GAME_STATUS.MAIN_MENU, Game.gameStatus);
        Click("LevelSelection.OnBackButton");
        Assert.Equal("MAIN_MENU", Shown);
        Click("MainMenu.OnPlayButton");
        // Level 3 is open, so this click starts it; the Frame lets the start take effect before
        // the level and status are read, and LOADING comes first.
        Click("LevelSelection.OnLevelButton1", "3");
        Frame();
        Assert.Equal(3, Game.currentLevel);
        Assert.Equal(GAME_STATUS.GAME_PLAY, Game.gameStatus);
        Assert.Equal("LOADING", Shown);
    }

    [Fact]
    public void J05_StartingALevelSetsUpVehicleLevelCameraSpawnLivesTimerAndLoading()
    {
        ToMenu();
        // In the menu the showcase is on and the spawner off; starting a level swaps the two.
        Assert.True(GameController.Instance.selectionSceneObject.activeSelf);
        Assert.False(GameController.Instance.ObjectsSpanwer.activeSelf);
        Play(2);
        GameController controller = GameController.Instance;
        // levels is zero-based, so level 2 is levels[1] and only it is active.
        Assert.True(controller.levels[1].gameObject.activeSelf);
        Assert.False(controller.levels[0].gameObject.activeSelf);
        Assert.True(controller.vehicles[0].activeSelf);
        Assert.False(controller.selectionSceneObject.activeSelf);
        Assert.True(controller.ObjectsSpanwer.activeSelf);
        // The follow camera must target the very object the player follows, not a copy.
        Assert.Same(GameManager.player.FollowedObject, Find<SmoothFollowCamera1>().target);
        Assert.InRange(Vehicle.position.x, -50f, -45f);
        Assert.Equal(5, GameManager.player.Lives);
        // The timer starts from the level's own LevelTime.
        Assert.Equal(controller.levels[1].LevelTime, GameManager.TIMER.RemainingTime);
        Assert.Equal("LOADING", Shown);
    }

    [Fact]
    public void J06_LoadingBarFillsThenTheGameplayHudShows()
    {
        Play(1);
        Wait(1);
        // Halfway through a two-second load the bar is near 0.5; the range 0.45 to 0.55 allows for
        // frame steps.
        Assert.InRange(Find<LoadingScreen>().loadingBar.fillAmount, 0.45f, 0.55f);
        Assert.Equal("LOADING", Shown);
        // 2.1 s in total passes the end of the load, and the HUD replaces the loading screen.
        Wait(1.1f);
        Assert.Equal("GAME_PLAY", Shown);
    }

    [Fact]
    public void J07_HudShowsLivesCoinsHowToPlayAndScoreAndPauses()
    {
        PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 12);
        Play(1);
        // As J06 shows, 2.1 s gets past the loading screen, so the HUD is up and filled.
        Wait(2.1f);
        var hud = Find<GamePlayUI>();
        Assert.Equal("5 / 5", hud.lives.text);
        Assert.Equal("12", hud.totalCoinsText.text);
        Assert.True(hud.howtoplayImage.activeSelf);
        GameController.Instance.AddScore(3);
        // The score text must follow GetScore right after AddScore(3), without waiting a frame.
        Assert.Equal(GameController.Instance.GetScore().ToString(), hud.score.text);

        Click("GamePlayUI.OnPauseButton");
        Assert.Equal("PAUSE", Shown);
        Assert.Equal(GAME_STATUS.PAUSE, Game.gameStatus);
        // Pausing calls for an interstitial ad, seen as its log line.
        Assert.Contains("Ad: interstitial 2", log.ToString());
    }

    [Fact]
    public void J08_TimerCountsDownAsMinutesAndSecondsAndEndsTheRunAtZero()
    {
        Play(1);
        Wait(1);
        // One second in, the display reads 00:39: minutes and seconds with two digits each.
        Assert.Equal("00:39", GameManager.TIMER.GUITimer.text);
        // Cutting RemainingTime to 2 and waiting 2 s reaches zero, which must end the run and show
        // the game-over screen.
        GameManager.TIMER.RemainingTime = 2;
        Wait(2);
        Assert.Equal("00:00", GameManager.TIMER.GUITimer.text);
        Assert.Equal(GAME_STATUS.GAME_OVER, Game.gameStatus);
        Assert.Equal("GAME_OVER", Shown);
    }

    [Fact]
    public void J09_CoinsSpawnAheadSpinAndArePickedUpOrDestroyed()
    {
        Play(1);
        Wait(3);
        CoinScript[] coins = Object.FindObjectsOfType<CoinScript>();
        // After 3 s every coin sits at height 1.59, checked to two decimals, with z between -7 and
        // 8.
        Assert.All(coins, c => Assert.Equal(1.59f, c.transform.position.y, 2));
        Assert.All(coins, c => Assert.InRange(c.transform.position.z, -7f, 8f));
        // The last coin found must lie ahead of the vehicle in x, the direction of travel.
        Transform ahead = coins.Last().transform;
        Assert.True(ahead.position.x > Vehicle.position.x);
        float yaw = ahead.eulerAngles.y;
        // Coins spin, so one frame later the yaw differs.
        Frame();
        Assert.NotEqual(yaw, ahead.eulerAngles.y);

        GameObject template = Find<CoinPrefab>().tilePrefab;
        int score = GameController.Instance.GetScore();
        // A coin placed on the vehicle is collected on the next frame: score + 1, mesh hidden,
        // pickup sound playing.
        GameObject coin = Spawn(template, Vehicle.position);
        Frame();
        Assert.Equal(score + 1, GameController.Instance.GetScore());
        Assert.False(coin.GetComponent<MeshRenderer>().enabled);
        Assert.True(coin.GetComponent<AudioSource>().isPlaying);
        // The counter text shows "X " plus the score one frame after the pickup.
        Frame();
        Assert.Equal("X " + GameController.Instance.GetScore(), Find<AddCoinScoreToCanvas>().GetComponent<Text>().text);
        // Two seconds later the collected coin is destroyed and so compares equal to null.
        Wait(2);
        Assert.True(coin == null);

        // With CoinsPowerUpValue 4, one coin adds 4 to the score.
        GameController.Instance.CoinsPowerUpValue = 4;
        score = GameController.Instance.GetScore();
        Spawn(template, Vehicle.position);
        Frame();
        Assert.Equal(score + 4, GameController.Instance.GetScore());
        // A coin placed on the Destroyer object is removed within one frame.
        GameObject doomed = Spawn(template, GameObject.Find("Destroyer").transform.position);
        Frame();
        Assert.True(doomed == null);
    }

    [Fact]
    public void J10_PowerUpsSpawnAndGiveDoubleCoinsMagnetAndSpeed()
    {
        Play(1);
        Wait(3);
        GameObject[] prefabs = Find<PowerUpsSpawner>().PowerUpPrefab;
        // At least one power-up, recognised by sharing a prefab's tag, must have spawned at x 200
        // or beyond.
        Assert.Contains(Object.FindObjectsOfType<Collider>(), c => prefabs.Any(p => p.tag == c.tag) && c.transform.position.x >= 200);
        Player player = GameManager.player;

        // prefabs[1] gives double coins: CoinsPowerUpValue becomes 4 and the player's DoubleCoins
        // effect shows.
        Spawn(prefabs[1], Vehicle.position);
        Frame();
        Assert.Equal(4, GameController.Instance.CoinsPowerUpValue);
        Assert.True(player.DoubleCoins.activeSelf);

        Spawn(prefabs[0], Vehicle.position);
        Frame();
        Assert.True(GameController.Instance.Magnet);
        Assert.True(player.Magnet.activeSelf);
        GameObject coin = Find<CoinPrefab>().tilePrefab;
        // Two coins 30 and 50 units above the vehicle bound the magnet's reach: the near one must
        // come within 25 units in one frame, while the far one keeps its height.
        Transform near = Spawn(coin, Vehicle.position + new Vector3(0, 30, 0)).transform;
        Transform far = Spawn(coin, Vehicle.position + new Vector3(0, 50, 0)).transform;
        Vector3 farAt = far.position;
        Frame();
        Assert.True(Vector3.Distance(near.position, Vehicle.position) < 25);
        Assert.Equal(farAt.y, far.position.y);

        // prefabs[2] gives speed: the ship's move speed becomes 110 and the Nos effect shows.
        Spawn(prefabs[2], Vehicle.position);
        Frame();
        Assert.Equal(110f, Vehicle.GetComponent<ShipCamera>().m_shipMoveSpeed);
        Assert.True(player.Nos.activeSelf);
    }

    [Fact]
    public void J11_FuelDrainsIsPickedUpRunsOutAndRevives()
    {
        Play(1);
        Wait(3);
        var fuel = Find<FuelScript>();
        Assert.Equal(-2, fuel.transform.position.y);
        Image bar = fuel.loadingBar;
        // After 3 s of play the bar has drained below full.
        Assert.True(bar.fillAmount < 1);

        // At 0.2 the fuel icon's animation must switch on.
        bar.fillAmount = 0.2f;
        Frame();
        Assert.True(fuel.fuel.GetComponent<Animator>().enabled);
        // A can on the vehicle refills the bar to 1 and hides its second child and its pickup
        // visual.
        GameObject can = Spawn(Find<FuleSpawn>().tilePrefab, Vehicle.position);
        Frame();
        Assert.Equal(1, bar.fillAmount, 2);
        Assert.False(can.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(can.GetComponent<FuelScript>().PickupVisual.activeSelf);
        // From 0.5 one frame drains 0.004 × Program.Step; with a step of 0.02 that gives 0.5 −
        // 0.00008 = 0.49992, compared to five decimals.
        bar.fillAmount = 0.5f;
        Frame();
        Assert.Equal(0.5f - 0.004f * Program.Step, bar.fillAmount, 5);

        // A sliver of fuel runs out within one frame: game over, time scale 0, and the ad offer
        // shows.
        bar.fillAmount = 0.00001f;
        Frame();
        Assert.Equal(GAME_STATUS.GAME_OVER, Game.gameStatus);
        Assert.Equal(0, Time.timeScale);
        Assert.True(fuel.ShowAd.activeSelf);
        // The rewarded video revives the run: play resumes at time scale 1 and the offer hides.
        Click("FuelScript.ShowRewardedVideo");
        Assert.Contains("Ad: rewarded video ExitScreenRewarded", log.ToString());
        Assert.Equal(GAME_STATUS.GAME_PLAY, Game.gameStatus);
        Assert.Equal(1, Time.timeScale);
        Assert.False(fuel.ShowAd.activeSelf);

        // Reviving with coins costs 100: 150 leaves 50, and the bar is full again.
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 150);
        bar.fillAmount = 0.00001f;
        Frame();
        Click("FuelScript.ReviveWithCoins");
        Assert.Equal(GAME_STATUS.GAME_PLAY, Game.gameStatus);
        Assert.Equal(50, PlayerPrefs.GetInt(AppConstants.TOTAL_COINS));
        Assert.Equal(1, bar.fillAmount, 2);
    }

    [Fact]
    public void J12_HurdlesCostALifeAndTheGameOverTriggerEndsTheRun()
    {
        Play(1);
        Wait(2.1f);
        // A contact handler must stand at x 200, y -2 once play starts.
        Assert.Contains(Object.FindObjectsOfType<DestroyerContactHandler>(), h => h.transform.position.x == 200 && h.transform.position.y == -2);
        Player player = GameManager.player;
        // A hurdle on the vehicle costs one life (5 to 4), shows the danger sheet and vibrates;
        // within half a second the sheet is off again.
        Spawn(Find<SpawnHurdle>().tilePrefab, Vehicle.position);
        Frame();
        Assert.Equal(4, player.Lives);
        Assert.True(player.dangerSheet.activeSelf);
        Assert.Contains("Vibrate", log.ToString());
        Wait(0.5f);
        Assert.False(player.dangerSheet.activeSelf);

        // Putting the vehicle on the level's GameOverTrigger ends the run within one frame.
        Vehicle.position = GameController.Instance.levels[0].transform.Find("GameOverTrigger").position;
        Frame();
        Assert.Equal(GAME_STATUS.GAME_OVER, Game.gameStatus);
        Assert.Equal("GAME_OVER", Shown);
    }

    [Fact]
    public void J13_TheShipMovesForwardSteersWithinLimitsAndSwitchesControls()
    {
        Play(1);
        Wait(2.1f);
        // Forward speed is 60 units a second: one second adds 60 to x, checked to whole units.
        float x = Vehicle.position.x;
        Wait(1);
        Assert.Equal(x + 60, Vehicle.position.x, 0);
        // Holding right for 0.5 s reaches z 10, so steering runs at 20 units a second; 2 s to the
        // left from there would reach 10 − 40 = −30, but the exact −20 shows the side limit.
        Program.rightButton.OnPointerDown(new PointerEventData());
        Wait(0.5f);
        Program.rightButton.OnPointerUp(new PointerEventData());
        Frame();
        Assert.Equal(10, Vehicle.position.z, 0);
        Program.leftButton.OnPointerDown(new PointerEventData());
        Wait(2);
        Program.leftButton.OnPointerUp(new PointerEventData());
        Frame();
        Assert.Equal(-20, Vehicle.position.z);
        // A yaw of 170 must be pulled back to 135 within one frame.
        Vehicle.eulerAngles = new Vector3(0, 170, 0);
        Frame();
        Assert.Equal(135, Vehicle.eulerAngles.y, 1);

        // Switching to tilt while right is held must release the button, so pressing reads false
        // afterwards.
        Program.rightButton.OnPointerDown(new PointerEventData());
        Click("tilt.changeControllers");
        Assert.True(GameObject.Find("TiltControls") != null);
        Assert.True(GameObject.Find("TouchControlsLeft") == null);
        Assert.False(Program.rightButton.pressing);
        Click("tilt2.changeControllers");
        Assert.True(GameObject.Find("TiltControls") == null);
        Assert.True(GameObject.Find("TouchControlsRight") != null);
    }

    [Fact]
    public void J14_EnemiesChaseThePlayerWithinTheirRangeOnlyInPlay()
    {
        Play(1);
        Wait(2.1f);
        // Each enemy type with its chase range and speed in units per second.
        var sharks = new (System.Type type, float range, float speed)[]
            { (typeof(EnemyAI), 50000, 40), (typeof(EnemyAi1), 2000, 50), (typeof(EnemyyAI2), 1500, 70), (typeof(EnemyyAI3), 500, 60) };
        // Places the shark the given distance ahead of the vehicle in x and returns how far it
        // moves in one frame.
        float Moved(Transform shark, float distance)
        {
            shark.position = Vehicle.position + new Vector3(distance, 0, 0);
            Vector3 before = shark.position;
            Frame();
            return Vector3.Distance(before, shark.position);
        }
        foreach (var (type, range, speed) in sharks)
        {
            Transform shark = ((Component)Object.FindObjectOfType(type)).transform;
            // Just inside its range a shark moves speed × Step in a frame, for example 50 × Step
            // for EnemyAi1 at 1980; just outside its range it stays put.
            Assert.Equal(speed * Program.Step, Moved(shark, range - 20), 2);
            Assert.Equal(0, Moved(shark, range + 20));
        }
        // Outside GAME_PLAY even a shark 100 units away, well within its 500 range, must not move.
        Game.gameStatus = GAME_STATUS.PAUSE;
        Assert.Equal(0, Moved(Find<EnemyyAI3>().transform, 100));
    }

    [Fact]
    public void J15_FinishingALevelSavesCoinsUnlocksShowsStarsAndGoesOn()
    {
        PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 10);
        Play(1);
        Wait(2.1f);
        // Putting the vehicle on the level's Finish object completes it within one frame.
        Vehicle.position = GameController.Instance.levels[0].transform.Find("Finish").position;
        Frame();
        Assert.Equal(GAME_STATUS.SUCCESS, Game.gameStatus);
        Assert.Equal("LEVEL_COMPLETE", Shown);
        Assert.All(Find<LevelComplete>().stars, s => Assert.True(s.activeSelf));
        // Level 2 unlocks, level 1 saves 3 stars, and the run's score is added to the 10 saved
        // coins.
        Assert.Equal(2, PlayerPrefs.GetInt(AppConstants.LEVEL));
        Assert.Equal(3, PlayerPrefs.GetInt(AppConstants.LEVEL_STARS + "1"));
        Assert.Equal(10 + GameController.Instance.GetScore(), PlayerPrefs.GetInt(AppConstants.TOTAL_COINS));
        // The interstitial comes after a delay that ends within 1.6 s.
        Wait(1.6f);
        Assert.Contains("Ad: interstitial 1", log.ToString());
        Click("LevelComplete.OnRateUsButton");
        Click("LevelComplete.OnMoreGamesButton");
        // Exactly two store links after two clicks, so no other click opened one.
        Assert.Equal(2, log.ToString().Split('\n').Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")));

        // A slowed time scale shows whether the next-level button restores 1.
        Time.timeScale = 0.5f;
        Click("LevelComplete.OnNextButton");
        Frame();
        Assert.Equal(2, Game.currentLevel);
        Assert.Equal(GAME_STATUS.GAME_PLAY, Game.gameStatus);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameController.Instance.levels[1].gameObject.activeSelf);
    }

    [Fact]
    public void J16_GameOverScreenSavesTheScoreRestoresTimeAndShowsAnAd()
    {
        PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
        PlayerPrefs.SetInt(AppConstants.TOTAL_COINS, 10);
        Play(1);
        Wait(2.1f);
        GameController.Instance.AddScore(5);
        // Game over must also put 0.5 back to 1, add the score to the saved 10 coins and log an
        // interstitial.
        Time.timeScale = 0.5f;
        Vehicle.position = GameController.Instance.levels[0].transform.Find("GameOverTrigger").position;
        Frame();
        Assert.Equal("GAME_OVER", Shown);
        Assert.Equal(10 + GameController.Instance.GetScore(), PlayerPrefs.GetInt(AppConstants.TOTAL_COINS));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Ad: interstitial 4", log.ToString());
    }

    [Fact]
    public void J17_TrackTilesSpawnAheadInStepAndAPrefabIsPlacedAtStart()
    {
        ToMenu();
        // In the menu a renderer named Dock stands at x 0.
        Assert.Contains(Object.FindObjectsOfType<MeshRenderer>(), r => r.name == "Dock" && r.transform.position.x == 0);
        Play(1);
        // After 4.6 s a pair of tiles stands at x 370.5, one at y 0 and one at y -0.3225438,
        // compared exactly.
        Wait(4.6f);
        Vector3[] tiles = Object.FindObjectsOfType<trunoff>().Select(t => t.transform.position).ToArray();
        Assert.Contains(new Vector3(370.5f, -0.3225438f, 0), tiles);
        Assert.Contains(new Vector3(370.5f, 0, 0), tiles);
        // Four seconds later a new pair stands 360 further on, at 730.5.
        Wait(4);
        Assert.Equal(2, Object.FindObjectsOfType<trunoff>().Count(t => t.transform.position.x == 730.5f));
    }

    [Fact]
    public void J18_CamerasFollowTheVehicleAndTheViewTurnsRound()
    {
        Play(1);
        Wait(3);
        Transform camera = Find<SmoothFollowCamera1>().transform;
        // Both cameras trail the vehicle in x and look along +x.
        Assert.InRange(Vehicle.position.x - camera.position.x, 10, 40);
        Assert.True(camera.forward.x > 0);
        Transform third = Find<ThirdPersonCamera>().transform;
        Assert.InRange(Vehicle.position.x - third.position.x, 5, 40);
        Assert.True(third.forward.x > 0);
        // Turning the view puts the follow camera ahead of the vehicle, looking back along −x,
        // within 2 s.
        GameManager.player.ChangeCameraView();
        Wait(2);
        Assert.True(camera.position.x > Vehicle.position.x);
        Assert.True(camera.forward.x < 0);
    }

    [Fact]
    public void J19_TheShowcaseTurnsAndStartsFromItsPlace()
    {
        ToMenu();
        Transform boat = Find<SelectionVehicle>().transform;
        float yaw = boat.eulerAngles.y;
        Wait(1);
        // The showcase turns 20 degrees a second; the modulo keeps the expected yaw inside 0 to
        // 360, as eulerAngles reports it, so 350 becomes 10.
        Assert.Equal((yaw + 20) % 360, boat.eulerAngles.y, 1);
        Vector3 place = boat.position;
        // After it is moved away and toggled off and on, it must stand where it was.
        boat.position = new Vector3(5, 0, 5);
        boat.gameObject.SetActive(false);
        boat.gameObject.SetActive(true);
        Assert.Equal(place, boat.position);
    }

    [Fact]
    public void J20_TheDestroyerRemovesObjectsAndPickupsHideOnContact()
    {
        Play(1);
        Wait(2.1f);
        GameObject tile = Find<prefab>().tilePrefab[0];
        Vector3 destroyerAt = GameObject.Find("Destroyer").transform.position;
        // A hurdle, a track tile and a coin placed on the Destroyer are all gone after one frame.
        GameObject[] doomed = { Spawn(Find<SpawnHurdle>().tilePrefab, destroyerAt), Spawn(tile, destroyerAt), Spawn(Find<CoinPrefab>().tilePrefab, destroyerAt) };
        Frame();
        Assert.All(doomed, o => Assert.True(o == null));
        // A tile the vehicle touches is deactivated and its mesh hidden.
        GameObject touched = Spawn(tile, Vehicle.position);
        Frame();
        Assert.False(touched.activeSelf);
        Assert.False(touched.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void J21_TestKeysShowTheMainAndSelectionMenus()
    {
        ToMenu();
        // S shows level selection and M the main menu, each on the next frame.
        Engine.PressKey(KeyCode.S);
        Frame();
        Assert.Equal("SELECTION_MENU", Shown);
        Engine.PressKey(KeyCode.M);
        Frame();
        Assert.Equal("MAIN_MENU", Shown);
    }

    [Fact]
    public void J22_TheWalkerTheTweenedElementAndTheWalkUpFlag()
    {
        ToMenu();
        Transform walker = Find<NewBehaviourScript>().transform;
        // A full vertical axis for one second walks 5 units in z, and a full horizontal axis for
        // one frame turns the walker by 2 degrees.
        Engine.SetAxis("Vertical", 1);
        Wait(1);
        Assert.Equal(5, walker.position.z, 1);
        Engine.SetAxis("Vertical", 0);
        Engine.SetAxis("Horizontal", 1);
        Frame();
        Assert.Equal(2, walker.eulerAngles.y, 1);

        var tween = Find<TweenTest>();
        // UpdateScoreDisplay sets x and y and UpdateScoreDisplayY then overrides y, so (3, 4) and
        // then 7 give (3, 7, 0).
        tween.UpdateScoreDisplay(new Vector2(3, 4));
        tween.UpdateScoreDisplayY(7);
        Assert.Equal(new Vector3(3, 7, 0), tween.transform.localPosition);

        var watcher = Find<WalkUpWatcher>();
        // PlayerWalkUp(2) must log no line "2"; PlayerWalkUp(1) logs "1" and sets the private
        // walkingUp flag, which is read through reflection.
        watcher.PlayerWalkUp(2);
        Assert.DoesNotContain("2", log.ToString().Split('\n').Select(l => l.Trim()));
        watcher.PlayerWalkUp(1);
        Assert.Contains("1", log.ToString().Split('\n').Select(l => l.Trim()));
        Assert.True((bool)typeof(WalkUpWatcher).GetField("walkingUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(watcher));
    }

    [Fact]
    public void J23_ShoreMasksFromATerrainFlatAndInterpolated()
    {
        Terrain terrain = new GameObject("Terrain").AddComponent<Terrain>();
        terrain.transform.position = new Vector3(0, -5, 0);
        // A 2 × 2 terrain at y −5 with a height scale of 10.
        terrain.terrainData = new TerrainData { heightmapScale = new Vector3(1, 10, 1) };
        terrain.terrainData.SetHeights(0, 0, new float[,] { { 0, 0.3f }, { 0.5f, 1 } });
        // Heights become world y as −5 + 10 × h, row by row: 0, 0.3, 0.5 and 1 give −5, −2, 0 and
        // 5.
        float[] heights = ShoreMaskGenerator.CreateHeightMap(terrain);
        Assert.Equal(new[] { -5f, -2, 0, 5 }, heights);
        float[] Red(Texture2D t) => t.GetPixels().Select(c => (float)System.Math.Round(c.r, 3)).ToArray();
        // With the arguments 0 and 5, the expected reds fit min(1, max(0, 1 + h / 5)): −5 gives 0,
        // −2 gives 0.6, and 0 or above gives 1.
        Assert.Equal(new[] { 0, 0.6f, 1, 1 }, Red(ShoreMaskGenerator.CreateMask(heights, 2, 0, 5, TextureFormat.ARGB32)));
        // The clip mask is 1 only above 0, so height 0 still gives 0.
        Assert.Equal(new[] { 0f, 0, 0, 1 }, Red(ShoreMaskGenerator.CreateClipMask(heights, 2, 0, TextureFormat.ARGB32)));

        var grid = new InterpolatedArray2f(2, 2, heights);
        // Sampled at the grid's own 2 × 2 size, the interpolated grid gives the same mask as the
        // plain array.
        Assert.Equal(new[] { 0, 0.6f, 1, 1 }, Red(ShoreMaskGenerator.CreateMask(grid, 2, 2, 0, 5, TextureFormat.ARGB32)));
        Texture2D mask = ShoreMaskGenerator.CreateMask(grid, 3, 3, 0, 5, TextureFormat.ARGB32);
        // The 3 × 3 centre averages the four heights, (−5 − 2 + 0 + 5) / 4 = −0.5, which gives 1 −
        // 0.1 = 0.9; averaging the reds instead would give 0.65.
        Assert.Equal(0.9f, Red(mask)[4]);
        // At 3 × 3 the rows read −5, −3.5, −2 / −2.5, −0.5, 1.5 / 0, 2.5, 5, so only the three
        // samples above 0 give 1.
        Assert.Equal(new[] { 0f, 0, 0, 0, 0, 1, 0, 1, 1 }, Red(ShoreMaskGenerator.CreateClipMask(grid, 3, 3, 0, TextureFormat.ARGB32)));
    }

    [Fact]
    public void J24_OneGameManagerAcrossReloadsAndTheNewControllerRegisters()
    {
        ToMenu();
        GameManager manager = Game;
        GameController first = GameController.Instance;
        // Starting a level must keep the same single GameManager, destroy the menu's controller
        // and register a new, active one as Instance.
        Play(1);
        Assert.Same(manager, Game);
        Assert.Single(Object.FindObjectsOfType<GameManager>());
        Assert.True(first == null);
        Assert.True(GameController.Instance != null);
        Assert.True(GameController.Instance.gameObject.activeInHierarchy);
    }
}
