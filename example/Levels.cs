// The host's part: the levels' objects, named as the scripts look them up, with blank textures named
// after their field. GUI elements are placed in screen fractions (centre, then size).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level's objects from the callback registered for it, using Add so that unset asset
/// fields get named blanks.
/// </summary>
public static class Levels
{
    static bool registered;
    // The race is built with the phone controls unticked, for the keyboard.
    public static bool keyboard;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        // Each level is registered by both index and name. Levels 4 and 5 share the race builder,
        // which takes a flag for the AI cars.
        Engine.RegisterLevel(0, "0_splash", Splash);
        Engine.RegisterLevel(1, "1_intro", Intro);
        Engine.RegisterLevel(2, "2_main_menu", Menu);
        Engine.RegisterLevel(3, "3_SAFE-DRIVE", SafeDrive);
        Engine.RegisterLevel(4, "4_RG2", () => Race(false));
        Engine.RegisterLevel(5, "5_RG2_AI", () => Race(true));
        Engine.RegisterLevel(6, "6_garage", Garage);
        Engine.RegisterLevel(7, "7_temp", () => Add<tempLevel>(Make("_Temp")));
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        // Only the position is set here. Rotation and scale are left at the object's defaults.
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    // Adds a component whose unset textures, styles, skins and materials are blank, named after their field.
    static T Add<T>(GameObject go, bool enabled = true) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        Behaviour behaviour = c as Behaviour;
        // Components that are not Behaviours ignore the enabled argument.
        if (behaviour != null) behaviour.enabled = enabled;
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Only public instance fields whose type is exactly one of these four and whose value
            // is still null are filled. Arrays such as Texture2D[] are not, which is why Menu sets
            // the tutorial pages itself.
            if (f.GetValue(c) != null || !new[] { typeof(Texture2D), typeof(GUIStyle), typeof(GUISkin), typeof(Material) }.Contains(f.FieldType)) continue;
            object blank = Activator.CreateInstance(f.FieldType);
            // Each of the four types is expected to have a public field called name. For example,
            // TutorialScript.rightBtnStyle gets a GUIStyle named "rightBtnStyle".
            f.FieldType.GetField("name").SetValue(blank, f.Name);
            f.SetValue(c, blank);
        }
        return c;
    }

    /// <summary>
    /// Position x and y give the centre, and the scale gives the size, both as screen fractions.
    /// For example, NewGameImage (0.2, 0.8, 0.27, 0.2) spans x 0.065 to 0.335 and y 0.7 to 0.9.
    /// </summary>
    static GameObject Element<T>(string name, float x, float y, float width, float height, bool enabled = true) where T : GUIElement, new()
    {
        GameObject go = Make(name, x, y);
        go.transform.localScale = new Vector3(width, height, 1);
        T element = Add<T>(go, enabled);
        // Show and Inspect therefore print the element's own name as its texture.
        if (element is GUITexture) (element as GUITexture).texture = new Texture2D { name = name };
        return go;
    }

    static GameObject Painted(string name, float x = 0, float z = 0)
    {
        GameObject go = Make(name, x, 0, z);
        // Three materials are named after the object: "Car" gets Car0, Car1 and Car2.
        Add<MeshRenderer>(go).materials = Enumerable.Range(0, 3).Select(i => new Material { name = name + i }).ToArray();
        return go;
    }

    static GameObject Box(string name, float x, float y, float z, float width, float height, float depth)
    {
        GameObject go = Make(name, x, y, z);
        Add<Collider>(go).size = new Vector3(width, height, depth);
        return go;
    }

    static void Camera(string name, bool listener)
    {
        // Every camera starts at (0, 3, -6). Only the cameras asked for get an AudioListener.
        GameObject go = Make(name, 0, 3, -6);
        Add<Camera>(go);
        if (listener) Add<AudioListener>(go);
    }

    static void Lights(params string[] names)
    {
        foreach (string name in names) Add<Light>(Make(name));
    }

    static void Splash()
    {
        Camera("Main Camera", false);
        GameObject splash = Make("_Splash");
        Add<movieplayback>(splash).useiAD = true;
        Add<Initial_PlayerPref_Values>(splash);
        myAdController media = Add<myAdController>(splash);
        media.isMediaPlayerPrefab = true;
        media.ios_plugin_prefab = Engine.Prefab("MediaPlayerManager").transform;
    }

    static void Intro()
    {
        Camera("Main Camera", false);
        Add<loadscene1>(Make("_Intro"));
    }

    static void Menu()
    {
        Camera("Main_Camera", true);
        GameObject menu = Make("_Menu");
        MainMenu main = Add<MainMenu>(menu);
        // The options and tutorial screens start disabled on the same object as MainMenu. Their
        // GetComponent<MainMenu> calls need it there when they hand control back.
        Add<TrackSelectionScript>(menu, false);
        Add<SettingsScript>(menu, false);
        // Three pages, page1 to page3, are set here because Add leaves arrays unset.
        Add<TutorialScript>(menu, false).pages = Enumerable.Range(1, 3).Select(i => new Texture2D { name = "page" + i }).ToArray();
        Add<UpdateDeviceOrientation>(menu);
        GameObject ad = Engine.Prefab("AdManager");
        // The banner goes on the AdManager prefab object, whose transform the ad controller is
        // given.
        ad.AddComponent<AdBanner>();
        Add<myAdController>(menu).ios_plugin_prefab = ad.transform;
        main.newgameTexture = Element<GUITexture>("NewGameImage", 0.2f, 0.8f, 0.27f, 0.2f);
        main.optionTexture = Element<GUITexture>("OptionsImage", 0.2f, 0.5f, 0.27f, 0.2f);
        main.aboutTexture = Element<GUITexture>("AboutImage", 0.2f, 0.2f, 0.27f, 0.2f);
        main.moreAppsByDormetorTexture = Element<GUITexture>("Advert_GUITexture", 0.88f, 0.08f, 0.2f, 0.125f);
        // A full-screen loading image that starts disabled.
        main.loadingTexture = Element<GUITexture>("LoadingScreen", 0.5f, 0.5f, 1, 1, false);
        Add<AudioSource>(Make("SceneAudio"));
        Painted("Body");
        Make("catamount");
        main.plane = Make("Plane");
        Lights("Point light", "Directional light", "Spotlight");
    }

    static void SafeDrive()
    {
        Camera("Main Camera", false);
        Add<SceneResetLoader>(Make("_Reset"));
    }

    // The race: a square loop of four checkpoints, the first ahead of the car, and the finish line
    // behind it.
    static void Race(bool ai)
    {
        // The gates sit on the sides of a 100-unit square, and the array order is the track order
        // that TriggerDirectioncheck follows. The first and third gates are 20 wide in x, so they
        // are crossed along z. The second and fourth are 20 deep in z, so they are crossed along
        // x.
        Transform[] checkpoints =
        {
            Box("Checkpoint1", 0, 0, 50, 20, 10, 2).transform, Box("Checkpoint2", 50, 0, 100, 2, 10, 20).transform,
            Box("Checkpoint3", 100, 0, 50, 20, 10, 2).transform, Box("Checkpoint4", 50, 0, 0, 2, 10, 20).transform,
        };
        // Each checkpoint's forward points up: the arrow takes it as its up.
        foreach (Transform checkpoint in checkpoints) checkpoint.rotation = Quaternion.Euler(-90, 0, 0);
        // TriggerScript counts laps by the names of the cars that enter, so the car names below
        // matter to it.
        Add<TriggerScript>(Box("FinishLine", 0, 0, -10, 20, 10, 2));
        // A 400-unit-square box 20 units below the track, with no script added here.
        Box("GameEndPlane", 50, -20, 50, 400, 1, 400);

        // The car starts at the origin, 10 units ahead of the finish line and 50 short of the
        // first checkpoint.
        GameObject car = Painted("Car");
        Camera("Main_Camera", true);
        // Camera returns nothing, so the camera it just made is found again by name.
        CarCamera carCamera = Add<CarCamera>(GameObject.Find("Main_Camera"));
        carCamera.target = car.transform;
        carCamera.userCarObject = car;
        carCamera.useIphoneControls = !keyboard;
        carCamera.camLoc4Transform = Make("CamLoc4", 50, 60, 50).transform;
        carCamera.camLoc5Transform = Make("CamLoc5", -20, 10, -20).transform;
        carCamera.rainPrefab = Engine.Prefab("RG2-Raining").transform;
        Camera("Camera_Rear_Mirror", false);

        GameObject scripts = Make("_ScriptsObject");
        Add<NewGame>(scripts);
        Add<PauseMenuScript>(scripts, false);
        Add<OptionsScript>(scripts, false);
        Add<UpdateDeviceOrientation>(scripts);

        // The player's box has the same 2 by 1 by 4 size as the rivals'.
        Add<Collider>(car).size = new Vector3(2, 1, 4);
        Add<Car>(car);
        Add<Car_Controls>(car).useIphoneControls = !keyboard;
        Add<TriggerDirectioncheck>(car).checkpoints = checkpoints;
        // TriggerScript treats car_id 1 as the player.
        Add<SelectedCarColor>(car).car_id = 1;
        Add<CarResetScript>(car);
        Add<RaycastScript>(car);

        GameObject steering = Make("Steering_Cube");
        Add<MeshRenderer>(steering);
        Add<inputControl_steering>(steering);
        Add<inputControl_stick>(steering);

        // The steering and stick scripts look these elements up by name. Each slider and its thumb
        // share a centre, so each thumb starts in the middle.
        Element<GUITexture>("Pause_Texture", 0.93f, 0.92f, 0.1f, 0.12f);
        Element<GUITexture>("Break_Texture", 0.67f, 0.09f, 0.11f, 0.15f);
        Element<GUITexture>("FlickArea", 0.7f, 0.75f, 0.2f, 0.2f);
        Element<GUITexture>("ModeChange", 0.93f, 0.75f, 0.1f, 0.12f);
        Element<GUITexture>("HeadLightSwitch", 0.93f, 0.58f, 0.1f, 0.12f);
        Element<GUITexture>("NOS_GUI", 0.8f, 0.09f, 0.1f, 0.15f);
        Element<GUITexture>("Throttle_Paddle_up", 0.93f, 0.3f, 0.1f, 0.2f);
        Element<GUITexture>("Throttle_Paddle_down", 0.93f, 0.1f, 0.1f, 0.15f);
        Element<GUITexture>("SteerSliderTexture", 0.2f, 0.1f, 0.3f, 0.1f);
        Element<GUITexture>("SteerThumbTexture", 0.2f, 0.1f, 0.05f, 0.1f);
        Element<GUITexture>("ThrottleSliderTexture", 0.8f, 0.4f, 0.06f, 0.4f);
        Element<GUITexture>("ThrottleThumbTexture", 0.8f, 0.4f, 0.06f, 0.05f);
        // TriggerDirectioncheck writes "Wrong Way" into this text by looking it up by name.
        Element<GUIText>("WrongWayText", 0.5f, 0.6f, 0.3f, 0.1f);
        Lights("Directional light - 1", "Directional light - 2");
        foreach (string headlight in new[] { "Point light L", "Point light R", "Spotlight F" })
            Add<Light>(Make(headlight), false);
        // The arrow is made at (0, 2, 5), which is 5 units ahead of the car at the origin, and
        // then moves with the car.
        Add<IndicatingArrowScript>(Make("Arrow", 0, 2, 5)).transform.parent = car.transform;

        if (!ai)
        {
            // The solo race gets a countdown of 1 minute 30 and no rivals.
            ReverseTimerScript1 timer = Add<ReverseTimerScript1>(Element<GUIText>("_TrackTimer", 0.5f, 0.95f, 0.2f, 0.08f));
            timer.minsToCount = 1;
            timer.secondsToCount = 30;
            return;
        }
        foreach (string name in new[] { "Car_AI_B", "Car_AI_C" })
        {
            // The rivals stand 4 units either side of the player at the start.
            GameObject rival = Painted(name, name == "Car_AI_B" ? -4 : 4);
            Add<Collider>(rival).size = new Vector3(2, 1, 4);
            // Ids 2 and 3 give TriggerScript the AI icon keys at indexes 1 and 2.
            Add<SelectedCarColor>(rival).car_id = name == "Car_AI_B" ? 2 : 3;
        }
        foreach (string name in new[] { "name_Car", "name_Car_AI_B", "name_Car_AI_C" })
            Add<MeshRenderer>(Make(name)).enabled = false;
        Add<ShowPositionLabel>(Make("Car_nameLabel"));
        Add<ScoreBoard>(Make("_ScoreBoard"));
    }

    static void Garage()
    {
        Camera("Main Camera", false);
        GameObject garage = Make("_Garage");
        SelectionColorManager colours = Add<SelectionColorManager>(garage);
        colours.plane = Make("Plane");
        colours.carGameObject = Make("catamount");
        Add<MeshRenderer>(Make("Body"));
        Add<AudioSource>(Make("SceneAudio"));
        Lights("Point light", "Directional light", "Spotlight");
        Element<GUITexture>("LoadingScreen", 0.5f, 0.5f, 1, 1, false);
    }
}
