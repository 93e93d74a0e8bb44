// The scenes' objects, as Unity's scenes and Inspector would hold them. Missing art (materials,
// textures, clips, particle prefabs) is a blank placeholder.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no fields besides the scene constants, so each builder makes fresh objects on every call
/// and shares nothing between scenes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene indexes: the menu is 2 and levels run from 3 to 19 inclusive, 17 in all.
    /// GameManager.BackToMenu loads 2 and PlayerInfo starts unlocked at 3, so these values have to
    /// stay in step with those.
    /// </summary>
    public const int Menu = 2, FirstLevel = 3, LastLevel = 19;

    /// <summary>Registers the scenes, makes the GameManager with its Inspector values, and opens the menu.</summary>
    public static void StartGame()
    {
        Host.RegisterScene(Menu, BuildMenu);
        // BuildLevel takes no index, so levels 3 to 19 all get the same objects.
        for (int i = FirstLevel; i <= LastLevel; i++) Host.RegisterScene(i, BuildLevel);
        // GameManager's Awake marks it DontDestroyOnLoad, which is how this one manager outlives
        // the scene loads that follow.
        BuildGameManager();
        // Runs after registration, so scene 2 already has its builder when it is loaded.
        Host.LoadLevelNow(Menu);
    }

    /// <summary>
    /// Each window or effect is built once and passed through Host.Asset. The manager instantiates
    /// the result when it is needed: windowPreClose on the back key, and the victory or defeat
    /// window when StateManager pushes that state.
    /// </summary>
    public static GameManager BuildGameManager()
    {
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.prefabs.windowLevelSelection = Host.Asset(LevelSelectionWindow());
        manager.prefabs.windowPreClose = Host.Asset(PreCloseWindow());
        manager.prefabs.fxTrail = Host.Asset(Effect("fxTrail"));
        manager.prefabs.fxCrash = Host.Asset(Effect("fxCrash"));
        // actionPhase keeps a null window, so LoadLevel's push of it opens nothing; only victory
        // and defeat open a window.
        manager.gameStates.victory.window = Host.Asset(AfterLevelWindow("WindowVictory"));
        manager.gameStates.defeat.window = Host.Asset(AfterLevelWindow("WindowDefeat"));
        return manager;
    }

    public static void BuildMenu()
    {
        GameObject uiRoot = Make("UI Root");
        GameObject showroom = Make("WindowShowroom", uiRoot);
        GameObject accept = Make("ButtonAccept", showroom);
        accept.AddComponent<ButtonAccept>().parentWindow = showroom;
        GameObject showroomModels = Make("Showroom");
        // Seven models in a fixed order: index 0 is Car, 1 to 5 are Car1 to Car5, and 6 is
        // BuyAllCars. The arrow buttons below are wired by these indexes.
        GameObject[] models = new[] { "Car", "Car1", "Car2", "Car3", "Car4", "Car5", "BuyAllCars" }.Select(n => Make(n, showroomModels)).ToArray();
        // Only Car starts shown; Skip(1) hides the other six.
        foreach (GameObject model in models.Skip(1)) model.SetActive(false);
        var left = Make("ButtonLeft", showroom).AddComponent<ButtonLeft>();
        left.acceptButton = accept;
        // ButtonLeft and ButtonRight are wired identically, to the same seven model objects and
        // the same accept button.
        left.Car = models[0]; left.Car1 = models[1]; left.Car2 = models[2]; left.Car3 = models[3];
        left.Car4 = models[4]; left.Car5 = models[5]; left.BuyAllCars = models[6];
        var right = Make("ButtonRight", showroom).AddComponent<ButtonRight>();
        right.acceptButton = accept;
        right.Car = models[0]; right.Car1 = models[1]; right.Car2 = models[2]; right.Car3 = models[3];
        right.Car4 = models[4]; right.Car5 = models[5]; right.BuyAllCars = models[6];
        // This level-selection asset is shared by ButtonNext and ButtonStart. It is a separate
        // object from the one BuildGameManager gave the manager, because each call to
        // LevelSelectionWindow builds anew.
        GameObject levelSelection = Host.Asset(LevelSelectionWindow());
        var next = Make("ButtonNext", showroom).AddComponent<ButtonNext>();
        next.parentWindow = showroom;
        next.nextWindow = levelSelection;
        // WindowTitle has no parent, unlike the showroom under UI Root; ButtonBack gets it through
        // Host.Asset as its back window.
        GameObject title = Make("WindowTitle");
        var start = Make("ButtonStart", title).AddComponent<ButtonNext>();
        start.parentWindow = title;
        start.nextWindow = levelSelection;
        var back = Make("ButtonBack", showroom).AddComponent<ButtonBack>();
        back.parentWindow = showroom;
        back.backWindow = Host.Asset(title);
        Make("ButtonSelectVehicle", showroom).AddComponent<ButtonSelectVehicle>().vehicleIndex = 1;
        // colorIndex runs from 0 to 2, three choices, as many as the tractor's texture sets below,
        // while the level's Vehicle has four.
        for (int i = 0; i < 3; i++) Make("ButtonColor" + i, showroom).AddComponent<ButtonChooseColor>().colorIndex = i;
        var sound = Make("ButtonSound", showroom).AddComponent<ButtonSound>();
        sound.spriteOn = Make("SpriteOn", sound.gameObject).AddComponent<UISprite>();
        sound.spriteOff = Make("SpriteOff", sound.gameObject).AddComponent<UISprite>();
        Make("ButtonRateUs", showroom).AddComponent<RateUs>();

        GameObject rateMe = Make("PopupRateMe", uiRoot);
        var rate = Make("ButtonRateMe", rateMe).AddComponent<ButtonRateMe>();
        rate.parentWindow = rateMe;
        rate.spriteTextOne = Make("TextOne", rate.gameObject).AddComponent<UISprite>();
        rate.spriteTextTwo = Make("TextTwo", rate.gameObject).AddComponent<UISprite>();
        Make("ButtonCloseWindow", rateMe).AddComponent<ButtonCloseWindow>().parentWindow = rateMe;

        GameObject canvas = BuildCanvas();
        // The purchase prompts, named after the showroom models, and the one named Button all
        // start hidden.
        foreach (string prompt in new[] { "Buy_Car1", "Buy_Car2", "Buy_Car3", "Buy_Car4", "Buy_Car5", "Buy_AllCars", "Button" })
            Make(prompt, canvas).SetActive(false);
        var panels = Make("MainMenuCanvasScript", canvas).AddComponent<MainMenuCanvasScript>();
        panels.menu = Make("MenuPanel", canvas);
        panels.store = Make("StorePanel", canvas);
        // The store panel starts hidden while the menu panel stays shown.
        panels.store.SetActive(false);
        var loading = Make("LoadingScript", canvas).AddComponent<LoadingScript>();
        loading.loadingTime = 4f;
        loading.loadingBar = Make("LoadingBar", loading.gameObject).AddComponent<Image>();
        loading.percent = Make("Percent", loading.gameObject).AddComponent<Text>();
        // Points at the showroom's accept button made above, linking the uGUI canvas to an object
        // under the NGUI root.
        Make("EnableAcceptBtn", canvas).AddComponent<EnableAcceptBtn>().acceptBtn = accept;

        // The name rotatingTractor matters: GameManager finds the tractor by it when the back key
        // pauses, and disables every Renderer under it.
        GameObject tractor = Make("rotatingTractor", null, "ROTATING");
        var rotating = tractor.AddComponent<RotatingTractor>();
        foreach (string part in new[] { "body_main", "wheel_back_left", "wheel_back_right", "wheel_back_left2", "wheel_back_right2", "wheel_front_left", "wheel_front_right" })
            Paint(Make(part, tractor), part);
        // Transform.Find with a plain name searches direct children only, so body_main must stay a
        // direct child of the tractor; its Renderer comes from Paint in the loop above.
        rotating.chasisRenderer = tractor.transform.Find("body_main").GetComponent<Renderer>();
        rotating.materialSet_1 = Blank<Texture>("tractor_red");
        rotating.materialSet_2 = Blank<Texture>("tractor_blue");
        rotating.materialSet_3 = Blank<Texture>("tractor_green");
    }

    /// <summary>
    /// Builds every level alike: the VEHICLE-tagged truck with wheel colliders, meshes, camera
    /// mounts and colour sets, then the follow camera, the NGUI driving controls, the shared canvas
    /// with a speed readout, and the goal, obstacle and Timer objects.
    /// </summary>
    public static void BuildLevel()
    {
        GameObject truck = Make("Truck", null, "VEHICLE");
        truck.AddComponent<Rigidbody>().mass = 1500f;
        truck.AddComponent<Collider>();
        // Wheel order is fixed as front-left, front-right, back-left, back-right; PlayerVehicle,
        // the mesh loop and the axles below all rely on indexes 0 to 3 in that order.
        WheelCollider[] wheels = new[] { "WheelFL", "WheelFR", "WheelBL", "WheelBR" }.Select(n => Make(n, truck).AddComponent<WheelCollider>()).ToArray();
        var player = truck.AddComponent<PlayerVehicle>();
        player.FrontLeftWheel = wheels[0]; player.FrontRightWheel = wheels[1];
        player.BackLeftWheel = wheels[2]; player.BackRightWheel = wheels[3];
        player.GearRatio = new[] { 4f, 3f, 2f, 1.5f, 1f };
        player.trailHolderRight = Make("TrailHolder", truck);
        // One slip effect asset is shared by all four wheel meshes.
        GameObject slip = Host.Asset(Effect("fxSlip"));
        for (int i = 0; i < 4; i++)
        {
            // Substring(5) drops the five letters of "Wheel", so WheelFL gives WheelMeshFL;
            // PlayerVehicle's front transforms are found by these names further down.
            GameObject mesh = Make("WheelMesh" + wheels[i].name.Substring(5), truck);
            // Indexes 0 and 1, the front wheels, get WheelAlignScript; the back wheels get
            // wheelRotation instead.
            if (i < 2)
            {
                var align = mesh.AddComponent<WheelAlignScript>();
                align.CorrespondingCollider = wheels[i];
                align.SlipPrefab = slip;
            }
            else
            {
                var spin = mesh.AddComponent<wheelRotation>();
                spin.CorrespondingCollider = wheels[i];
                spin.SlipPrefab = slip;
            }
        }
        // These lookups must run after the loop has made the meshes, or Find would return null.
        player.wheelFLTrans = truck.transform.Find("WheelMeshFL");
        player.wheelFRTrans = truck.transform.Find("WheelMeshFR");
        var vehicle = truck.AddComponent<Vehicle>();
        vehicle.cameraTarget = Make("CameraTarget", truck);
        // At sets world positions, and the truck sits at the origin, so these are also offsets
        // from it. For example, mount 1 is 4 up and 8 back, mount 2 is 2 up and 1 forward, and
        // mount 3 is 3 up and 3 back.
        vehicle.cameraTransform1 = At(Make("CameraMount1", truck), new Vector3(0, 4, -8));
        vehicle.cameraTransform2 = At(Make("CameraMount2", truck), new Vector3(0, 2, 1));
        vehicle.cameraTransform3 = At(Make("CameraMount3", truck), new Vector3(0, 3, -3));
        // The chassis Renderer gets two blank materials, chassis at index 0 and bucket at index 1.
        vehicle.chasisRenderer = Paint(Make("Chassis", truck), "chassis", "bucket");
        vehicle.materialSet_1 = Blank<Texture>("chassis_red");
        vehicle.materialSet_2 = Blank<Texture>("chassis_blue");
        vehicle.materialSet_3 = Blank<Texture>("chassis_green");
        vehicle.materialSet_4 = Blank<Texture>("chassis_yellow");
        // Two part groups, each with the same five box children, and each box painted with one
        // material named after itself.
        foreach (string partsName in new[] { "Food_VAn", "humvee_n" })
        {
            GameObject parts = Make(partsName, truck);
            foreach (string box in new[] { "Box001", "Box005", "Box006", "Box007", "Box021" }) Paint(Make(box, parts), box);
        }
        var colors = truck.AddComponent<HandleColorChanges>();
        // Range(1, 4) yields n = 1 to 4, so there are four sets, front_1 to front_4 and so on,
        // each with a single back material; every field holds a blank Material, not a Texture.
        colors.textures = Enumerable.Range(1, 4).Select(n => new HandleColorChanges.VehiclesPartsTextures
        {
            vehicleFrontTex = Blank<Material>("front_" + n),
            vehicleFrontStripTex = Blank<Material>("frontStrip_" + n),
            vehicleBackStripTex = Blank<Material>("backStrip_" + n),
            shadeStripTex = Blank<Material>("shadeStrip_" + n),
            vehicleBackTex = new[] { Blank<Material>("back_" + n) }
        }).ToArray();
        var keyboard = truck.AddComponent<VehicleController>();
        keyboard.maxMotorTorque = 400f;
        keyboard.maxSteeringAngle = 30f;
        // The front axle steers and the back axle drives, on the same wheel colliders
        // PlayerVehicle holds.
        keyboard.axleInfos = new System.Collections.Generic.List<AxleInfo>
        {
            new AxleInfo { leftWheel = wheels[0], rightWheel = wheels[1], steering = true },
            new AxleInfo { leftWheel = wheels[2], rightWheel = wheels[3], motor = true }
        };
        // The keyboard controller is unchecked in the level, as it would fight PlayerVehicle.
        keyboard.enabled = false;
        truck.AddComponent<PhyshicsMovement>();

        // Tagged MainCamera, the tag Unity's Camera.main looks up.
        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();

        GameObject uiRoot = Make("UI Root");
        Make("Accelerator", uiRoot).AddComponent<Accelerator>();
        Make("AutoAccelerate", uiRoot).AddComponent<AutoAccelerate>();
        Make("Brake", uiRoot).AddComponent<Brake>();
        var shiftBox = Make("ButtonShiftBox", uiRoot).AddComponent<ButtonShiftBox>();
        shiftBox.forward = Make("Forward", shiftBox.gameObject).AddComponent<UISprite>();
        shiftBox.reverse = Make("Reverse", shiftBox.gameObject).AddComponent<UISprite>();
        Make("ShiftForward", uiRoot).AddComponent<ShiftForward>();
        Make("ShiftReverse", uiRoot).AddComponent<ShiftReverse>();
        Make("ButtonSwitchCamera", uiRoot).AddComponent<ButtonSwitchCamera>();
        Make("ButtonBackToMenu", uiRoot).AddComponent<ButtonBackToMenu>();

        // A fresh canvas for this scene, separate from the menu's, since BuildCanvas makes new
        // objects on each call.
        GameObject canvas = BuildCanvas();
        GameObject speed = Make("TruckSpeed", canvas);
        speed.AddComponent<Text>();
        speed.AddComponent<TruckSpeed>();

        // The goal and the OBSTACLE-tagged object each get a Collider next to their script,
        // reached through gameObject.
        Make("GoalArea").AddComponent<GoalArea>().gameObject.AddComponent<Collider>();
        Make("Obstacle", null, "OBSTACLE").AddComponent<Obstacle>().gameObject.AddComponent<Collider>();
        // Tagged Timer, the object that takes rewarded-video results through VideoCallBack.
        Make("Timer", null, "Timer").AddComponent<Timer>();
    }

    /// <summary>The uGUI Canvas parts that the menu and the levels share.</summary>
    static GameObject BuildCanvas()
    {
        // Every call makes a new set of these objects, so the menu and each level own their own
        // copy.
        GameObject canvas = Make("Canvas");
        Make("Text", Make("ReamoveAdd", canvas)).AddComponent<Text>();
        Make("GetText", Make("rate_Us", canvas)).AddComponent<Text>();
        Make("specialOfferPopUp", canvas);
        var buttons = Make("ControlCanvasButtons", canvas).AddComponent<ControlCanvasButtons>();
        // Both no-ads buttons are siblings under the canvas, not children of the
        // ControlCanvasButtons object.
        buttons.NoadButton = Make("NoAdsButton", canvas);
        buttons.NoadButton1 = Make("NoAdsButton1", canvas);
        return canvas;
    }

    /// <summary>
    /// The window has no parent and holds one ButtonPlay for each level, 17 in all, each with a
    /// Lock child. levelIndex holds the scene index itself, so ButtonLevel3 gets 3.
    /// </summary>
    static GameObject LevelSelectionWindow()
    {
        GameObject window = new GameObject("WindowLevelSelection");
        for (int level = FirstLevel; level <= LastLevel; level++)
        {
            var play = Make("ButtonLevel" + level, window).AddComponent<ButtonPlay>();
            play.parentWindow = window;
            play.levelIndex = level;
            play.lockedSprite = Make("Lock", play.gameObject);
            play.lockedSprite.AddComponent<UISprite>();
        }
        Make("ButtonNoAdds", window).AddComponent<ButtonOpenLink>();
        return window;
    }

    static GameObject PreCloseWindow()
    {
        GameObject window = new GameObject("WindowPreClose");
        // This ButtonNext gets only a parentWindow, with no nextWindow, unlike the showroom's.
        Make("ButtonNext", window).AddComponent<ButtonNext>().parentWindow = window;
        Make("ButtonCloseGame", window).AddComponent<ButtonCloseGame>();
        return window;
    }

    /// <summary>
    /// Victory and defeat windows get the same three buttons; only the window's name differs.
    /// </summary>
    static GameObject AfterLevelWindow(string name)
    {
        GameObject window = new GameObject(name);
        Make("ButtonNextLevel", window).AddComponent<ButtonNextLevel>();
        Make("ButtonRetry", window).AddComponent<ButtonRetry>();
        Make("ButtonBackToMenu", window).AddComponent<ButtonBackToMenu>();
        return window;
    }

    static GameObject Effect(string name)
    {
        // A bare object with one ParticleSystem. EffectManager's Play finds it with
        // GetComponentInChildren, which also searches the object itself.
        GameObject effect = new GameObject(name);
        effect.AddComponent<ParticleSystem>();
        return effect;
    }

    /// <summary>
    /// With no parent the object sits at the scene root; the default tag Untagged is Unity's
    /// built-in tag.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // Setting transform.parent keeps the world position, so a child made at the origin stays
        // there.
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static Transform At(GameObject go, Vector3 position)
    {
        go.transform.position = position;
        // Returns the Transform, so a camera mount can be made and assigned in one expression.
        return go.transform;
    }

    static Renderer Paint(GameObject go, params string[] materials)
    {
        var renderer = go.AddComponent<Renderer>();
        // One blank Material per name, in the order given, so Paint(go, "chassis", "bucket") gives
        // materials[0] named chassis and materials[1] named bucket.
        renderer.materials = materials.Select(m => Blank<Material>(m)).ToArray();
        return renderer;
    }

    /// <summary>
    /// The new() constraint requires a public parameterless constructor; only the name is set, and
    /// nothing else of the asset is filled in.
    /// </summary>
    static T Blank<T>(string name) where T : Object, new() { return new T { name = name }; }
}
