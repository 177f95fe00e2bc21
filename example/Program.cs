// The example: it does the engine's part. It builds scene 0 (the splash) and scene 1 (the menus
// and the levels) as the Inspector would wire them, runs frames at a fixed step of 1/30 s and
// plays the game from typed commands, printing a status line after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Ceto;
using Common.Containers.Interpolation;
using DesignPattern;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// One frame's length. Frames turns seconds into a frame count by rounding: "wait 1.5" gives 45
    /// frames, while "wait 0.01" gives 0.3, which rounds to 0, so no frame runs.
    /// </summary>
    public const float Step = 1f / 30;

    // Parts of the current scene that the status line and the touch commands read.
    public static Image splashBar, fuelBar;
    /// <summary>
    /// Set by BuildGame; PrintStatus reads it only while scene 1 is loaded.
    /// </summary>
    public static GamePlayUI hud;
    public static PressButton leftButton, rightButton;

    /// <summary>
    /// Reads commands from standard input until input ends or Engine.quit is set. A failing command
    /// prints its error, and the status line follows every line, whether it failed or not.
    /// </summary>
    public static void Main()
    {
        // The prefs file is chosen before Start, because Start already runs a first frame.
        PlayerPrefs.file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        Start();
        PrintStatus();
        string line;
        // quit is tested before each read, so after a quit command or Application.Quit no further
        // line is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // Repeated spaces give no empty words, and a blank line gives an empty array,
                // which Run ignores.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Missing arguments (an index past the last word), bad numbers and unknown key
                // names land here. A command that throws never reaches the frame at the end of
                // Run.
                Console.WriteLine("cannot run '" + line + "': " + e.Message);
            }
            PrintStatus();
        }
    }

    /// <summary>Registers the scene builders and loads scene 0, as the engine does at launch.</summary>
    public static void Start()
    {
        // Both builders must be registered before the first load, because Engine.Load calls the
        // builder for the loaded index through the dictionary indexer, which throws for an index
        // that has none.
        Engine.AddScene(0, BuildSplash);
        Engine.AddScene(1, BuildGame);
        SceneManager.LoadScene(0);
        // Engine.Frame performs a pending load only at its very end. After this call the splash
        // objects exist and have had Awake and OnEnable, but their Start waits for the next frame.
        Engine.Frame(Step);
    }

    public static void Frames(float seconds)
    {
        // Stops once Engine.quit is set, so a quit during a long wait skips the remaining frames.
        // A negative time gives a negative count and no frame.
        for (int i = (int)Math.Round(seconds / Step); i > 0 && !Engine.quit; i--)
            Engine.Frame(Step);
    }

    /// <summary>
    /// Commands that act on the game (click, press, release, key) break out of the switch and run
    /// one frame, so their effect shows in the next status line. wait runs its own frames, and
    /// axis, shore, quit and unknown words return without a frame.
    /// </summary>
    static void Run(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "wait":
                Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "press":
                // press and release are separate commands, so a button can stay held across waits:
                // "press left", "wait 2", "release left".
                Button(words[1]).OnPointerDown(new PointerEventData());
                break;
            case "release":
                Button(words[1]).OnPointerUp(new PointerEventData());
                break;
            case "key":
                // Case-insensitive, so "key escape" and "key Escape" give the same KeyCode. The
                // key stays in Engine.keysDown only through the frame that Run runs next, which
                // clears it at its end.
                Engine.PressKey(Enum.Parse<KeyCode>(words[1], true));
                break;
            case "axis":
                // Sets the axis without a frame. The value stays in Engine's axes dictionary until
                // it is set again or Reset clears it.
                Engine.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                return;
            case "shore":
                // Every word after "shore" must be a number: resolution, shore level, spread, then
                // resolution × resolution heights.
                Shore(words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray());
                return;
            case "quit":
                Engine.quit = true;
                return;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                return;
        }
        Engine.Frame(Step);
    }

    /// <summary>
    /// Any word other than left or right throws, and Main prints the message.
    /// </summary>
    static PressButton Button(string side) => side switch
    {
        "left" => leftButton,
        "right" => rightButton,
        _ => throw new ArgumentException("press and release take left or right")
    };

    /// <summary>A button's click: the public method on the active object that holds the component.</summary>
    public static void Click(string target, string argument = null)
    {
        // target has the form "Type.Method". Without a dot, parts[1] throws and Main prints the
        // error.
        string[] parts = target.Split('.');
        // Looked up by full name in the game's assembly. Because the target is split at every dot,
        // only types outside any namespace can be reached.
        Type type = typeof(GameController).Assembly.GetType(parts[0]);
        Object holder = type == null ? null : Object.FindObjectOfType(type);
        // GetMethod by name alone finds only public methods. It throws AmbiguousMatchException for
        // an overloaded name, and that exception reaches Main.
        MethodInfo method = type?.GetMethod(parts[1]);
        // In this case nothing is invoked, yet Run still runs its frame afterwards.
        if (holder == null || method == null)
        {
            Console.WriteLine("nothing active to click: " + target);
            return;
        }
        // Every parameter receives the same argument converted to its own type, so a single int
        // parameter with argument "3" receives 3. A method without parameters ignores the
        // argument. A value-type parameter with no argument makes Convert.ChangeType throw, which
        // goes to Main and skips the frame.
        object[] arguments = method.GetParameters()
            .Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            method.Invoke(holder, arguments);
        }
        catch (TargetInvocationException e)
        {
            // Errors thrown inside the clicked method are unwrapped and printed here. Unlike
            // conversion errors, the frame still runs after them.
            Console.WriteLine(target + " failed: " + e.InnerException.Message);
        }
    }

    static void PrintStatus()
    {
        // In scene 0 only the splash bar is printed, as in "splash: loading 0.40".
        if (Application.loadedLevel == 0)
        {
            Console.WriteLine($"splash: loading {splashBar.fillAmount:F2}");
            return;
        }
        GameManager game = GameManager.Instance;
        // Lists the screens whose own object is active, joined by commas; the list is empty when
        // none is shown.
        string shown = string.Join(",", GameManager.UI.screens.Where(s => s.gameObject.activeSelf).Select(s => s.screenName));
        Console.WriteLine($"screen={shown} status={game.gameStatus} level={game.currentLevel} lives={hud.lives.text} " +
            $"score={hud.score.text} timer={GameManager.TIMER.GUITimer.text} coins={hud.totalCoinsText.text} " +
            $"fuel={fuelBar.fillAmount:F2} position={GameManager.player.transform.position}");
    }

    /// <summary>The shore masks of a RES x RES terrain whose heights (0 to 1) stand for -5 to 5.</summary>
    static void Shore(float[] values)
    {
        // The cast truncates, so "2.9" gives 2. With too few numbers the loop below throws before
        // any terrain is made.
        int resolution = (int)values[0];
        float shoreLevel = values[1], spread = values[2];
        var heights = new float[resolution, resolution];
        // Fills row by row: for resolution 2 and heights 0 0.25 0.5 1, heights[0,0]=0,
        // heights[0,1]=0.25, heights[1,0]=0.5 and heights[1,1]=1.
        for (int i = 0; i < resolution * resolution; i++)
            heights[i / resolution, i % resolution] = values[3 + i];
        Terrain terrain = Make("Terrain", null, new Vector3(0, -5, 0)).AddComponent<Terrain>();
        terrain.terrainData = new TerrainData { heightmapScale = new Vector3(1, 10, 1) };
        terrain.terrainData.SetHeights(0, 0, heights);

        float[] heightMap = ShoreMaskGenerator.CreateHeightMap(terrain);
        Print("height map", resolution, heightMap);
        Print("mask", resolution, Red(ShoreMaskGenerator.CreateMask(heightMap, resolution, shoreLevel, spread, TextureFormat.ARGB32)));
        Print("clip mask", resolution, Red(ShoreMaskGenerator.CreateClipMask(heightMap, resolution, shoreLevel, TextureFormat.ARGB32)));
        // Wraps the same height map for bilinear reads. The masks built from it are one sample
        // larger each way (resolution + 1), so most of their samples fall between the original
        // points.
        var interpolated = new InterpolatedArray2f(resolution, resolution, heightMap);
        int size = resolution + 1;
        Print("interpolated mask", size, Red(ShoreMaskGenerator.CreateMask(interpolated, size, size, shoreLevel, spread, TextureFormat.ARGB32)));
        Print("interpolated clip mask", size, Red(ShoreMaskGenerator.CreateClipMask(interpolated, size, size, shoreLevel, TextureFormat.ARGB32)));
        Object.Destroy(terrain.gameObject);
    }

    /// <summary>
    /// Only the red channel of each pixel is printed.
    /// </summary>
    static float[] Red(Texture2D texture) => texture.GetPixels().Select(c => c.r).ToArray();

    static void Print(string title, int size, float[] values) =>
        Console.WriteLine($"{title} {size}x{size}: " + string.Join(" ", values.Select(v => v.ToString("F2", CultureInfo.InvariantCulture))));

    static GameObject Make(string name, Transform parent = null, Vector3 position = default, string tag = "Untagged", float radius = 0, bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so the position is relative to the parent; with
        // no parent it is the world position.
        o.transform.parent = parent;
        o.transform.localPosition = position;
        o.transform.localRotation = Quaternion.identity;
        // Only a positive radius adds a Collider. These spheres are what Engine.Triggers tests for
        // contact.
        if (radius > 0)
            o.AddComponent<Collider>().radius = radius;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// T is added after Make returns, that is after SetActive. With active false, T sits on an
    /// inactive object.
    /// </summary>
    static T Make<T>(string name, Transform parent, Vector3 position = default, string tag = "Untagged", float radius = 0, bool active = true)
        where T : Component => Make(name, parent, position, tag, radius, active).AddComponent<T>();

    static T Screen<T>(SCREEN_NAME screenName, Transform parent) where T : UIScreen
    {
        // Screens start inactive. screenName is set because UIManager.Show and GetUI find a screen
        // only by that field.
        T screen = Make<T>(screenName.ToString(), parent, active: false);
        screen.screenName = screenName;
        return screen;
    }

    static void BuildSplash()
    {
        // Once scene 1 loads, splashBar still points at scene 0's destroyed bar. PrintStatus reads
        // it only while loadedLevel is 0.
        splashBar = Make<Image>("LoadingBar", null);
        splashBar.fillAmount = 0;
        Make<Splash>("Splash", null).loadingBar = splashBar;
        Make<InitPreferences>("InitPreferences", null);
    }

    static void BuildGame()
    {
        GameManager game = Make<GameManager>("GameManager", null);
        game.buttonSound = game.gameObject.AddComponent<AudioSource>();
        Make<SmoothFollowCamera1>("Main Camera", null);

        // The HUD, always there: timer, fuel, revive panel, danger sheet, power-up bars, controls.
        Transform canvas = Make("Canvas").transform;
        Transform hudPanel = Make("HUD", canvas).transform;
        Make<Text>("Timer", hudPanel).gameObject.AddComponent<Timer>();
        fuelBar = Make<Image>("FuelBar", hudPanel);
        GameObject alarm = Make("FuelAlarm", hudPanel);
        alarm.AddComponent<Animator>().enabled = false;
        alarm.AddComponent<AudioSource>().enabled = false;
        GameObject revivePanel = Make("RevivePanel", hudPanel, active: false);
        GameObject warning = Make("Warning", revivePanel.transform, active: false);
        GameObject warningRewarded = Make("WarningRewarded", revivePanel.transform, active: false);
        GameObject dangerSheet = Make("DangerSheet", hudPanel, active: false);
        // The bars are created in the order magnet, double coins, nos. The player's fields below
        // take them by index 0, 1 and 2, so this order matters.
        PowerUpTime[] bars = new[] { "MagnetBar", "DoubleCoinsBar", "NosBar" }.Select(n => Make<PowerUpTime>(n, hudPanel, active: false)).ToArray();
        foreach (PowerUpTime bar in bars)
            bar.FillAmount = bar.gameObject.AddComponent<Image>();
        GameObject touchLeft = Make("TouchControlsLeft", hudPanel), touchRight = Make("TouchControlsRight", hudPanel);
        GameObject tiltPanel = Make("TiltControls", hudPanel, active: false);
        leftButton = Make<PressButton>("LeftButton", touchLeft.transform);
        rightButton = Make<PressButton>("RightButton", touchRight.transform);
        GameObject switcher = Make("ControlsSwitch", hudPanel);
        tilt toTilt = switcher.AddComponent<tilt>();
        tilt2 toTouch = switcher.AddComponent<tilt2>();
        (toTilt.TouchControlsLeft, toTilt.TouchControlsRight, toTilt.TiltControls) = (touchLeft, touchRight, tiltPanel);
        (toTouch.TouchControlsLeft, toTouch.TouchControlsRight, toTouch.TiltControls) = (touchLeft, touchRight, tiltPanel);

        // The screens, all hidden until the UI manager shows one.
        UIManager ui = Make<UIManager>("UI", canvas);
        Transform screens = ui.transform;
        MainMenu mainMenu = Screen<MainMenu>(SCREEN_NAME.MAIN_MENU, screens);
        mainMenu.totalStarsText = Make<Text>("TotalStars", mainMenu.transform);
        mainMenu.totalCoinsText = Make<Text>("TotalCoins", mainMenu.transform);
        LevelSelection selection = Screen<LevelSelection>(SCREEN_NAME.SELECTION_MENU, screens);
        selection.totalStarsText = Make<Text>("TotalStars", selection.transform);
        // Level 1's Lock starts hidden and levels 2 to 10 start locked. Each button has three
        // hidden stars.
        selection.locks = Enumerable.Range(1, 10).Select(n =>
        {
            GameObject button = Make("Level" + n, selection.transform);
            Make("Label", button.transform);
            Transform stars = Make("Stars", button.transform).transform;
            for (int s = 1; s <= 3; s++)
                Make("Star" + s, stars, active: false);
            Make("Lock", button.transform, active: n > 1);
            return button;
        }).ToArray();
        UIScreen settings = Screen<UIScreen>(SCREEN_NAME.SETTINGS, screens);
        LoadingScreen loading = Screen<LoadingScreen>(SCREEN_NAME.LOADING, screens);
        loading.loadingBar = Make<Image>("LoadingBar", loading.transform);
        loading.loadingBar.fillAmount = 0;
        hud = Screen<GamePlayUI>(SCREEN_NAME.GAME_PLAY, screens);
        hud.lives = Make<Text>("Lives", hud.transform);
        hud.score = Make<Text>("Score", hud.transform);
        hud.totalCoinsText = Make<Text>("TotalCoins", hud.transform);
        hud.howtoplayImage = Make("HowToPlay", hud.transform);
        Make<Text>("CoinLabel", hud.transform).gameObject.AddComponent<AddCoinScoreToCanvas>();
        GamePause pause = Screen<GamePause>(SCREEN_NAME.PAUSE, screens);
        GameOver gameOver = Screen<GameOver>(SCREEN_NAME.GAME_OVER, screens);
        LevelComplete complete = Screen<LevelComplete>(SCREEN_NAME.LEVEL_COMPLETE, screens);
        complete.stars = Enumerable.Range(1, 3).Select(s => Make("Star" + s, complete.transform, active: false)).ToArray();
        // Show walks this array in order, deactivating every other screen before it activates the
        // named one.
        ui.screens = new UIScreen[] { mainMenu, selection, settings, loading, hud, pause, gameOver, complete };

        // The player's vehicle, in the scene from the start.
        GameObject gas = Make("Gas", null, tag: "Player", radius: 4);
        // A yaw of 90° turns the object's forward (+z) onto +x. That is the direction ShipCamera
        // moves and along which each level places its finish, bomb and sharks.
        gas.transform.rotation = Quaternion.Euler(0, 90, 0);
        Player player = gas.AddComponent<Player>();
        ShipCamera ship = gas.AddComponent<ShipCamera>();
        gas.AddComponent<PlayerStats>();
        player.BiteSound = gas.AddComponent<AudioSource>();
        Make("FollowedObject", gas.transform);
        player.BombExplosion = Make("BombExplosion", gas.transform, active: false);
        player.SpeedUp = Make("NosEffect", gas.transform, active: false);
        // Make's optional arguments are positional here: local position (0,0,-30), tag
        // "Destroyer", radius 25.
        Make("Destroyer", gas.transform, new Vector3(0, 0, -30), "Destroyer", 25);
        (player.screenlimitleft, player.screenlimitright) = (-20, 20);
        (player.LeftRotationLimit, player.RightRotationLimit) = (45, 135);
        player.dangerSheet = dangerSheet;
        (player.Magnet, player.DoubleCoins, player.Nos) = (bars[0].gameObject, bars[1].gameObject, bars[2].gameObject);
        (player.FillAmountMagnet, player.FillAmountCoins, player.FillAmountSpeed) = (bars[0].FillAmount, bars[1].FillAmount, bars[2].FillAmount);
        (ship.leftButton, ship.rightButton) = (leftButton, rightButton);

        GameObject showcase = Make("Showcase");
        Make<SelectionVehicle>("ShowcaseBoat", showcase.transform);

        // Ten levels, each longer, with its finish, a game-over trigger at the lane's edge, a bomb
        // and four sharks.
        Transform levelsHolder = Make("Levels").transform;
        Level[] levels = Enumerable.Range(1, 10).Select(n =>
        {
            Level level = Make<Level>("Level" + n, levelsHolder, active: false);
            // Length grows by 300 per level, from 1200 for level 1 to 3900 for level 10, and time
            // from 40 s to 85 s. At ShipCamera's 60 units per second from x 0, level 1's finish
            // takes about 20 s and level 10's about 65 s.
            float length = 1200 + 300 * (n - 1);
            level.LevelTime = 40 + 5 * (n - 1);
            level.playerSpawningPoint = Make("SpawnPoint", level.transform, new Vector3(-50, 0, 0)).transform;
            level.playerSpawningPoint.rotation = Quaternion.Euler(0, 90, 0);
            Make("Finish", level.transform, new Vector3(length, 0, 0), radius: 30).AddComponent<levelComplete>();
            // The vehicle's radius 4 plus the trigger's radius 4 means their centres must be at
            // most 8 apart. Passing x = length/3 therefore triggers only with z between 19 and 35.
            Make("GameOverTrigger", level.transform, new Vector3(length / 3, 0, 27), radius: 4).AddComponent<GameOverTrigger>();
            // The bomb's radius 2 plus the vehicle's 4 means contact within 6, that is, passing
            // near z -17.
            Make("Bomb", level.transform, new Vector3(length * 2 / 3, 0, -17), "Bomb", 2);
            Transform at = level.transform;
            // Three sharks start past the finish and Shark3 starts halfway along at z 80; all four
            // are given the same vehicle as player.
            Make<EnemyAI>("Shark", at, new Vector3(length + 2500, 0, 0), "Sharks", 3).player = gas.transform;
            Make<EnemyAi1>("Shark1", at, new Vector3(length + 1500, 0, -60), "Sharks", 3).player = gas.transform;
            Make<EnemyyAI2>("Shark2", at, new Vector3(length + 1800, 0, 60), "Sharks", 3).player = gas.transform;
            Make<EnemyyAI3>("Shark3", at, new Vector3(length / 2, 0, 80), "Sharks", 3).player = gas.transform;
            return level;
        }).ToArray();

        // Templates of what the spawners place, under a holder that stays inactive.
        Transform templates = Make("Templates", active: false).transform;
        GameObject coin = Make("Coin", templates, tag: "Coin", radius: 1);
        coin.AddComponent<CoinScript>();
        coin.AddComponent<magnet>();
        coin.AddComponent<AudioSource>();
        coin.AddComponent<MeshRenderer>();
        GameObject fuelCan = Make("Fuel", templates, radius: 1.5f);
        FuelScript fuel = fuelCan.AddComponent<FuelScript>();
        fuelCan.AddComponent<AudioSource>();
        fuel.PickupVisual = Make("Visual", fuelCan.transform);
        Make("Can", fuelCan.transform);
        (fuel.loadingBar, fuel.ShowAd, fuel.warning, fuel.WarningRew, fuel.fuel) = (fuelBar, revivePanel, warning, warningRewarded, alarm);
        GameObject hurdle = Make("Hurdle", templates, tag: "Hurdle", radius: 1.5f);
        hurdle.AddComponent<DestroyerContactHandler>();
        GameObject magnetPickup = Make("Magnet", templates, tag: "Magnet", radius: 1.5f);
        magnetPickup.AddComponent<MagnetCaller>();
        GameObject doubleCoins = Make("DoubleCoins", templates, tag: "DoubleCoins", radius: 1.5f);
        doubleCoins.AddComponent<CoinsPowerUp>();
        GameObject nos = Make("Nos", templates, tag: "Nos", radius: 1.5f);
        nos.AddComponent<SpeedUp>();
        Make("Glow", nos.transform);
        Make("Bottle", nos.transform);
        foreach (GameObject pickup in new[] { magnetPickup, doubleCoins, nos })
            pickup.AddComponent<AudioSource>();
        GameObject tile = Make("Tile", templates, radius: 1);
        tile.AddComponent<destroyer>();
        tile.AddComponent<trunoff>();
        tile.AddComponent<turnoffmesh>();
        tile.AddComponent<MeshRenderer>();
        GameObject dock = Make("Dock", templates);
        dock.AddComponent<MeshRenderer>();

        // The spawner starts inactive, so its scripts do not run until something activates it.
        // GameController receives it as ObjectsSpanwer.
        GameObject spawner = Make("ObjectsSpanwer", active: false);
        spawner.AddComponent<CoinPrefab>().tilePrefab = coin;
        spawner.AddComponent<FuleSpawn>().tilePrefab = fuelCan;
        spawner.AddComponent<SpawnHurdle>().tilePrefab = hurdle;
        PowerUpsSpawner powerUps = spawner.AddComponent<PowerUpsSpawner>();
        (powerUps.PowerUpPrefab, powerUps.SpawnDistance) = (new[] { magnetPickup, doubleCoins, nos }, 300);
        // Both tile spawners get the same single tile template.
        spawner.AddComponent<prefab>().tilePrefab = new[] { tile };
        spawner.AddComponent<prefab2>().tilePrefab = new[] { tile };

        ThirdPersonCamera follower = Make<ThirdPersonCamera>("ThirdPersonCamera", null);
        (follower.distanceAway, follower.distanceUp, follower.smooth) = (15, 6, 5);
        Make<GameTest>("GameTest", null);
        NewBehaviourScript walker = Make<CharacterController>("Walker", null).gameObject.AddComponent<NewBehaviourScript>();
        (walker.speed, walker.rotateSpeed) = (5, 2);
        new GameObject("TweenLabel", typeof(RectTransform), typeof(TweenTest));
        Make<WalkUpWatcher>("WalkUpWatcher", null);
        Make<Instiat>("Instiat", null).prefab = dock;
        // The scripts whose own comments say they do nothing sit in the scene too.
        GameObject harbor = Make("Harbor");
        harbor.AddComponent<EnterancePoint>();
        harbor.AddComponent<Inst>();
        harbor.AddComponent<LessFule>();
        harbor.AddComponent<ParkingZone>();
        harbor.AddComponent<TriggerListener>();
        harbor.AddComponent<lookat>();

        // Built last. Engine.Load activates new roots in creation order, so GameController's Awake
        // and OnEnable come after every other root's, and Behaviours lists its Start last.
        GameController controller = Make<GameController>("GameController", null);
        (controller.levels, controller.vehicles) = (levels, new[] { gas });
        (controller.selectionSceneObject, controller.ObjectsSpanwer) = (showcase, spawner);
    }
}
