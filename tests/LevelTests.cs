/*
 * Plays one level of the game through the host: each test starts from the base class's fresh menu,
 * loads the first level, then presses UI objects by path, sets wheel rpm, slip, axes or velocity
 * as physics would, and steps frames. The game's effects show through the wheel colliders, the
 * manager's looping AudioSource, PlayerPrefs, the host's log of sounds, URLs, ads and store calls,
 * and windows found by their (Clone) names. At the default 1/60 s step, 30 frames make half a
 * second, and several timing tests count on that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Every test here begins inside the first level, where the Truck, Canvas, Accelerator and
    /// wheel objects the helpers look up are found.
    /// </summary>
    public LevelTests() { PlayLevel(); }

    /// <summary>
    /// True while the manager's trail prefab is playing under the truck's TrailHolder; tests use it
    /// to watch the rpm threshold and the brake turn the trail on and off.
    /// </summary>
    static bool TrailPlaying() { return EffectManager.IsEffectPlaying(Manager.prefabs.fxTrail, Find("Truck/TrailHolder")); }

    [Fact]
    public void Accelerate_DrivesTheFrontWheelsWithSoundAndTrailAboveTwentyRpm()
    {
        // Rpm 10 is under the twenty-rpm trail threshold, so two frames of acceleration give
        // torque, a single start sound and the running loop but no trail; raising rpm to 30 brings
        // the trail within one frame.
        Wheels(10);
        Press("Accelerator", true);
        Frames(2);
        Assert.True(Manager.accelerating);
        Assert.Equal(150f, Wheel("FL").motorTorque);
        Assert.Equal(150f, Wheel("FR").motorTorque);
        Assert.Single(Host.Log, l => l.StartsWith("PlayClipAtPoint sfx_engineStart"));
        Assert.True(Loop.isPlaying && Loop.loop);
        Assert.Equal("sfx_running", Loop.clip.name);
        Assert.False(TrailPlaying());
        Wheels(30);
        Frames(1);
        Assert.True(TrailPlaying());
    }

    [Fact]
    public void Accelerator_StaysOnHalfASecondAfterRelease()
    {
        Press("Accelerator", true);
        Frames(1);
        Press("Accelerator", false);
        // At 1/60 s a frame, 29 frames after release are about 0.48 s and 32 are about 0.53 s, so
        // acceleration holds through the first count and is off after the second, bracketing half
        // a second.
        Frames(29);
        Assert.True(Manager.accelerating);
        Frames(3);
        Assert.False(Manager.accelerating);
    }

    [Fact]
    public void AutoAccelerate_EachTapFlipsIt()
    {
        // A tap turns acceleration on without any press of Accelerator; sending Update straight to
        // Accelerator, whose own button is up, must not turn it off, and a second tap does.
        Tap("AutoAccelerate");
        Frames(60);
        Assert.True(Manager.accelerating);
        Find("Accelerator").SendMessage("Update"); // as when Accelerator updates after AutoAccelerate
        Assert.True(Manager.accelerating);
        Tap("AutoAccelerate");
        Frames(60);
        Assert.False(Manager.accelerating);
    }

    [Fact]
    public void Brake_StopsTheLoopAndTrailThenBrakesOverTorqueUntilReleased()
    {
        // The truck is moving and accelerating before the brake, and the brake's effect on
        // accelerating, the loop, the trail and the gear is checked at once, with no frame in
        // between.
        Wheels(30);
        Press("Accelerator", true);
        Frames(2);
        Get<PlayerVehicle>("Truck").CurrentGear = 2;
        Press("Brake", true);
        Assert.False(Manager.accelerating);
        Assert.False(Loop.isPlaying);
        Assert.Null(Find("Truck/TrailHolder").GetComponentInChildren<ParticleSystem>());
        Assert.Equal(0, Get<PlayerVehicle>("Truck").CurrentGear);
        // The accelerator is still held, so two frames later accelerating is back on, yet the
        // front wheels get no motor torque while the back wheels brake at 1000.
        Frames(2);
        Assert.True(Manager.accelerating);
        Assert.Equal(0f, Wheel("FL").motorTorque);
        Assert.Equal(1000f, Wheel("BL").brakeTorque);
        Assert.Equal(1000f, Wheel("BR").brakeTorque);
        // Releasing the brake zeroes all brake torque at once; the next frame, with rpm still at
        // 30, brings the trail back.
        Press("Brake", false);
        Assert.Equal(0f, Wheel("BL").brakeTorque + Wheel("BR").brakeTorque + Wheel("FL").brakeTorque);
        Frames(1);
        Assert.True(TrailPlaying());
    }

    [Fact]
    public void Gears_ShiftBoxTogglesAndShiftButtonsSet()
    {
        // Only the release (down false) of the shift box toggles the gear, 0 to 1 and back, and
        // each state shows just one of its Forward and Reverse children; the two shift buttons set
        // the gear directly on a tap.
        Press("ButtonShiftBox", true);
        Assert.Equal(0, Manager.currentGear);
        Press("ButtonShiftBox", false);
        Assert.Equal(1, Manager.currentGear);
        Assert.True(Active("ButtonShiftBox/Reverse") && !Active("ButtonShiftBox/Forward"));
        Press("ButtonShiftBox", false);
        Assert.Equal(0, Manager.currentGear);
        Assert.True(Active("ButtonShiftBox/Forward") && !Active("ButtonShiftBox/Reverse"));
        Tap("ShiftReverse");
        Assert.Equal(1, Manager.currentGear);
        Tap("ShiftForward");
        Assert.Equal(0, Manager.currentGear);
    }

    [Fact]
    public void Reverse_NegatesTorqueAndLoopsTheReverseSound()
    {
        // Gear 1 is reverse: torque becomes -150 and the loop clip sfx_reverse, and shifting
        // forward restores +150 and sfx_running within two frames.
        Tap("ShiftReverse");
        Press("Accelerator", true);
        Frames(2);
        Assert.Equal(-150f, Wheel("FL").motorTorque);
        Assert.Equal("sfx_reverse", Loop.clip.name);
        Tap("ShiftForward");
        Frames(2);
        Assert.Equal(150f, Wheel("FL").motorTorque);
        Assert.Equal("sfx_running", Loop.clip.name);
    }

    [Fact]
    public void ShiftGears_MovesUpAboveMaxRpmAndDownBelowMinRpm()
    {
        var truck = Get<PlayerVehicle>("Truck");
        // No accelerator press is needed here: a single frame at 1000 rpm puts the truck in gear
        // 2, and a single frame at 300 rpm brings it back to 0.
        Wheels(1000);
        Frames(1);
        Assert.Equal(2, truck.CurrentGear);
        Wheels(300);
        Frames(1);
        Assert.Equal(0, truck.CurrentGear);
    }

    [Fact]
    public void Steering_TurnsFrontWheelsForwardAndBackWheelsBackward()
    {
        // With positive rpm, the accumulated wheel rotation steers only the front wheels, 100
        // giving -8 degrees and -500 giving 28; negative rpm straightens the front and turns both
        // back wheels the opposite way, to -28.
        Manager.acumWheelRotation = 100;
        Wheels(30);
        Frames(1);
        Assert.Equal(-8f, Wheel("FL").steerAngle, 3);
        Assert.Equal(0f, Wheel("BL").steerAngle);
        Manager.acumWheelRotation = -500;
        Frames(1);
        Assert.Equal(28f, Wheel("FR").steerAngle, 3);
        Wheels(-30);
        Frames(1);
        Assert.Equal(0f, Wheel("FL").steerAngle);
        Assert.Equal(-28f, Wheel("BL").steerAngle, 3);
        Assert.Equal(-28f, Wheel("BR").steerAngle, 3);
    }

    [Fact]
    public void Coasting_StopsTheLoopOnlyBelowFiveRpm()
    {
        // Forty frames, about 0.67 s, outlast the half-second hold, so accelerating is off while
        // the loop still plays; wheels reporting -3 rpm then stop it within one frame.
        Press("Accelerator", true);
        Frames(1);
        Press("Accelerator", false);
        Frames(40);
        Assert.False(Manager.accelerating);
        Assert.True(Loop.isPlaying);
        Wheels(-3);
        Frames(1);
        Assert.False(Loop.isPlaying);
    }

    [Fact]
    public void Speedometer_ShowsKilometresPerHourTruncated()
    {
        // 12.5 m/s times 3.6 is 45 km/h, the figure both stored under playerSpeed and shown on the
        // Canvas text.
        Get<Rigidbody>("Truck").velocity = new Vector3(0, 0, 12.5f);
        Frames(2);
        Assert.Equal(45, PlayerPrefs.GetInt("playerSpeed"));
        Assert.Equal("45", Get<Text>("Canvas/TruckSpeed").text);
    }

    [Fact]
    public void Camera_CyclesViewsAndANewLevelStartsInTheStoredOne()
    {
        Transform camera = Camera.main.transform;
        // With the target at (10, 0, 0), the first view puts the camera at (10, 4, -8), an offset
        // of (0, 4, -8); positions are compared as strings rounded to one decimal, so tiny float
        // differences do not count.
        Find("Truck/CameraTarget").transform.position = new Vector3(10, 0, 0);
        Frames(1);
        Assert.Equal(new Vector3(10, 4, -8).ToString(), camera.position.ToString());
        // Views cycle 0, 1, 2, and views 1 and 2 parent the camera to the truck at CameraMount2
        // and CameraMount3.
        Tap("ButtonSwitchCamera");
        Assert.Equal(1, Manager.GetCurrentCameraIndex());
        Assert.Equal(Find("Truck/CameraMount2").transform.position, camera.position);
        Assert.Equal(Find("Truck").transform, camera.parent);
        Tap("ButtonSwitchCamera");
        Assert.Equal(Find("Truck/CameraMount3").transform.position, camera.position);
        // The view index survives the level load: the new level's camera starts at CameraMount3
        // with no follow target, and the next tap wraps to view 0, which unparents the camera and
        // follows CameraTarget again.
        PlayLevel(4);
        Assert.Equal(Find("Truck/CameraMount3").transform.position, Camera.main.transform.position);
        Assert.Null(Camera.main.GetComponent<SmoothFollow>().target);
        Tap("ButtonSwitchCamera");
        Assert.Equal(0, Manager.GetCurrentCameraIndex());
        Assert.Null(Camera.main.transform.parent);
        Assert.Equal(Find("Truck/CameraTarget").transform, Camera.main.GetComponent<SmoothFollow>().target);
    }

    [Fact]
    public void WheelVisuals_TurnByRpmAndDropSlipMarksAboveOneAndAHalf()
    {
        // 100 rpm is 600 degrees a second, so one 1/60 s frame turns each wheel mesh by 10
        // degrees; a slip of exactly 1.5 drops no slip mark.
        Manager.acumWheelRotation = 100;
        Wheels(100, 1.5f);
        Frames(1);
        var front = Get<WheelAlignScript>("Truck/WheelMeshFL");
        Assert.Equal(10f, front.RotationValue, 3);
        Assert.Equal(10f, Get<wheelRotation>("Truck/WheelMeshBL").RotationValue, 3);
        Assert.Null(Find("fxSlip(Clone)"));
        // A frame later the front mesh faces the -8 degree steer that acumWheelRotation 100 gives,
        // read back as 360 - 8 = 352, while the back mesh stays at 0; slip -2 has a magnitude
        // above 1.5 and drops a mark.
        Frames(1);
        Assert.Equal(352f, front.transform.rotation.eulerAngles.y, 2);
        Assert.Equal(0f, Find("Truck/WheelMeshBL").transform.rotation.eulerAngles.y, 2);
        Wheels(100, -2f);
        Frames(1);
        Assert.NotNull(Find("fxSlip(Clone)"));
    }

    [Fact]
    public void Goal_FreezesTheTruckUnlocksTheNextLevelAndShowsVictory()
    {
        Press("Accelerator", true);
        Frames(1);
        // The trigger is delivered straight to GoalArea with the truck's collider, while the
        // accelerator is held.
        Find("GoalArea").SendMessage("OnTriggerEnter", Get<Collider>("Truck"));
        Assert.False(Manager.accelerating);
        // 126 is 2 + 4 + 8 + 16 + 32 + 64, so every position and rotation axis of the truck is
        // frozen.
        Assert.Equal((RigidbodyConstraints)126, Get<Rigidbody>("Truck").constraints);
        // Reaching the goal moves the level index to 4 and, because 4 is above the stored unlock,
        // saves it to PlayerPrefs; the victory state's window then offers ButtonNextLevel.
        Assert.Equal(4, Manager.currentLevelIndex);
        Assert.Equal(4, PlayerPrefs.GetInt("currentUnlockedLevel"));
        Assert.Same(Manager.gameStates.victory, Manager.stateManager.GetCurrentState());
        Assert.NotNull(Find("WindowVictory(Clone)/ButtonNextLevel"));
    }

    [Fact]
    public void IncrementLevel_UnlocksOnlyAboveTheUnlockedLevel()
    {
        // With 10 already unlocked, the level index still moves to 4, but neither the unlock nor
        // PlayerPrefs changes; GetInt's -1 default shows the key was never written.
        PlayerInfo.currentUnlockedLevel = 10;
        Manager.IncrementLevel();
        Assert.Equal(4, Manager.currentLevelIndex);
        Assert.Equal(10, PlayerInfo.currentUnlockedLevel);
        Assert.Equal(-1, PlayerPrefs.GetInt("currentUnlockedLevel", -1));
    }

    [Fact]
    public void Crash_StopsSoundsTheCrashAndShowsDefeatASecondLater()
    {
        Wheels(30);
        Press("Accelerator", true);
        Frames(2);
        Find("Obstacle").transform.position = new Vector3(1, 2, 3);
        // The collision is delivered by hand with one contact at (1, 2, 3): the loop stops and the
        // crash sound plays at once, and the crash effect appears at that x and z but at y -0.5.
        Find("Truck").SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Obstacle"), contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3) } } });
        Assert.False(Loop.isPlaying);
        Assert.True(Logged("PlayClipAtPoint sfx_crash"));
        Assert.Equal(new Vector3(1, -0.5f, 3).ToString(), Find("fxCrash(Clone)").transform.position.ToString());
        // 55 frames are about 0.92 s and 65 about 1.08 s, so the defeat window appears between
        // them, about a second after the crash; meanwhile the truck gets no motor torque even
        // though the accelerator is held.
        Frames(55);
        Assert.Equal(0f, Wheel("FL").motorTorque);
        Assert.Null(Find("WindowDefeat(Clone)"));
        Frames(10);
        Assert.Same(Manager.gameStates.defeat, Manager.stateManager.GetCurrentState());
        Assert.NotNull(Find("WindowDefeat(Clone)/ButtonRetry"));
        Assert.False(Loop.isPlaying);
    }

    [Fact]
    public void AfterALevel_NguiButtonsLoadTheLevelOrGoBackToTheMenu()
    {
        Find("GoalArea").SendMessage("OnTriggerEnter", Get<Collider>("Truck"));
        // Victory's next-level button loads index 4, the index the goal already advanced to, one
        // frame later; retry from a pushed defeat state reloads 4, and the load removes the defeat
        // window.
        Tap("WindowVictory(Clone)/ButtonNextLevel");
        Frames(1);
        Assert.Equal(4, Application.loadedLevel);
        Manager.stateManager.PushState(Manager.gameStates.defeat);
        Tap("WindowDefeat(Clone)/ButtonRetry");
        Frames(1);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Null(Find("WindowDefeat(Clone)"));
        // After the reload the accelerator still drives the loop; the back-to-menu button stops it
        // at once, while the menu scene itself loads only on the next frame.
        Press("Accelerator", true);
        Frames(2);
        Assert.True(Loop.isPlaying);
        Manager.stateManager.PushState(Manager.gameStates.victory);
        Tap("WindowVictory(Clone)/ButtonBackToMenu");
        Assert.False(Loop.isPlaying);
        Frames(1);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
    }

    [Fact]
    public void AfterALevel_CanvasButtonsLoadTheLevelOrGoBackToTheMenu()
    {
        // ButtonNextLevel loads currentLevelIndex itself, 5, with nothing added, and ButtonRetry
        // reloads it; ButtonBack stops the loop at once and loads the menu on the next frame.
        Manager.currentLevelIndex = 5;
        Get<ControlCanvasButtons>("Canvas/ControlCanvasButtons").ButtonNextLevel();
        Frames(1);
        Assert.Equal(5, Application.loadedLevel);
        Get<ControlCanvasButtons>("Canvas/ControlCanvasButtons").ButtonRetry();
        Frames(1);
        Assert.Equal(5, Application.loadedLevel);
        Press("Accelerator", true);
        Frames(2);
        Get<ControlCanvasButtons>("Canvas/ControlCanvasButtons").ButtonBack();
        Assert.False(Loop.isPlaying);
        Frames(1);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
    }

    [Fact]
    public void NextLevel_FromIndexTwentyGoesToTheMenu()
    {
        // Index 20 counts as the last level, so next level from either the victory window or the
        // canvas buttons leads to the menu.
        Manager.currentLevelIndex = 20;
        Manager.stateManager.PushState(Manager.gameStates.victory);
        Tap("WindowVictory(Clone)/ButtonNextLevel");
        Frames(1);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
        PlayLevel();
        Manager.currentLevelIndex = 20;
        Get<ControlCanvasButtons>("Canvas/ControlCanvasButtons").ButtonNextLevel();
        Frames(1);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
    }

    [Fact]
    public void VehiclePaint_UsesTheShowroomVehicleClampedAndTheChosenColour()
    {
        // vehicleID 3 paints the body with the _3 materials, and colour 3 gives the yellow chassis
        // texture; as the material names after each PlayLevel show, 9 is clamped down to 4 and 0
        // up to 1.
        ButtonNext.vehicleID = 3;
        Manager.SetVehicleCurrentColor(3);
        PlayLevel();
        Assert.Equal("front_3", Get<Renderer>("Truck/humvee_n/Box001").material.name);
        Assert.Equal("back_3", Get<Renderer>("Truck/humvee_n/Box005").materials[0].name);
        Assert.Equal("chassis_yellow", Get<Renderer>("Truck/Chassis").materials[0].mainTexture.name);
        ButtonNext.vehicleID = 9;
        PlayLevel();
        Assert.Equal("shadeStrip_4", Get<Renderer>("Truck/humvee_n/Box021").material.name);
        ButtonNext.vehicleID = 0;
        PlayLevel();
        Assert.Equal("frontStrip_1", Get<Renderer>("Truck/humvee_n/Box007").material.name);
    }

    [Fact]
    public void KeyboardDriving_AxesScaleTorqueAndSteerOnTheirAxles()
    {
        // Host.Frame skips disabled behaviours, so VehicleController drives only once enabled
        // here; a Vertical axis of 0.5 gives 200 torque on both back wheels, and a Horizontal of
        // -1 steers the front wheels to -30 while the back wheels stay straight.
        Get<VehicleController>("Truck").enabled = true;
        Host.SetAxis("Vertical", 0.5f);
        Host.SetAxis("Horizontal", -1f);
        Frames(1);
        Assert.Equal(200f, Wheel("BL").motorTorque);
        Assert.Equal(200f, Wheel("BR").motorTorque);
        Assert.Equal(-30f, Wheel("FL").steerAngle);
        Assert.Equal(0f, Wheel("BL").steerAngle);
    }

    [Fact]
    public void PushDriving_PushesAlongTheFacingTurnsAboveOneUnitAndStopsOnBrake()
    {
        Transform truck = Find("Truck").transform;
        // Turned 90 degrees about y, the truck faces +x, so one 0.02 s frame of acceleration must
        // push velocity along x with almost no z; the heading holds for that first frame but turns
        // over the next two.
        truck.rotation = Quaternion.Euler(0, 90, 0);
        Manager.acumWheelRotation = 200;
        Press("Accelerator", true);
        Host.Frame(0.02f);
        Vector3 velocity = Get<Rigidbody>("Truck").velocity;
        Assert.True(velocity.x > 0.6f && Mathf.Abs(velocity.z) < 0.01f);
        Assert.Equal(90f, truck.eulerAngles.y, 3);
        Frames(2);
        Assert.True(truck.eulerAngles.y < 89.99f);
        Get<PhyshicsMovement>("Truck").PressBrake();
        Assert.Equal(0f, Get<Rigidbody>("Truck").velocity.magnitude);
        Manager.acumWheelRotation = 0;
        // Five 0.04 s frames and twenty 0.01 s frames both give 0.2 s of pushing after a brake to
        // rest, so equal speeds to three places show that the push follows elapsed time, not the
        // number of frames.
        for (int i = 0; i < 5; i++) Host.Frame(0.04f);
        float speedAt25Fps = Get<Rigidbody>("Truck").velocity.magnitude;
        Get<PhyshicsMovement>("Truck").PressBrake();
        for (int i = 0; i < 20; i++) Host.Frame(0.01f);
        Assert.Equal(speedAt25Fps, Get<Rigidbody>("Truck").velocity.magnitude, 3);
    }

    [Fact]
    public void RewardedVideo_FinishedRewardsGemsOthersGiveNothing()
    {
        // Without a ready ad, RewardedVideo, MoreCoins and a Skipped callback leave the gem key
        // unset and show no Unity ad; once adReady is true, a rewarded video leaves 9 gems.
        Ads.RewardedVideo();
        Ads.MoreCoins();
        Get<Timer>("Timer").VideoCallBack("Skipped");
        Assert.Equal(-1, PlayerPrefs.GetInt(SharedPreferences.Gems, -1));
        Assert.False(Logged("Unity Ads shown"));
        Advertisement.adReady = true;
        Ads.RewardedVideo();
        Assert.Equal(9, PlayerPrefs.GetInt(SharedPreferences.Gems));
    }

    [Fact]
    public void LevelPopups_FillTheirTextsAndHandleTheirButtons()
    {
        // The popup texts are stored before the level loads, so the new scene's Text objects show
        // them.
        PlayerPrefs.SetString(SharedPreferences.AdsPopUpText, "No ads?");
        PlayerPrefs.SetString(SharedPreferences.SBR_text, "Rate us?");
        PlayLevel();
        Assert.Equal("No ads?", Get<Text>("Canvas/ReamoveAdd/Text").text);
        Assert.Equal("Rate us?", Get<Text>("Canvas/rate_Us/GetText").text);
        var buttons = Get<ControlCanvasButtons>("Canvas/ControlCanvasButtons");
        // Yes on the rating popup hides it, records YES, opens the package URL and leaves 9 gems;
        // No only hides it.
        buttons.onClick_YesBtn();
        Assert.False(Active("Canvas/rate_Us"));
        Assert.Equal("YES", PlayerPrefs.GetString("rateusDone"));
        Assert.True(Logged("OpenURL " + GameData.Instance.packageURL));
        Assert.Equal(9, PlayerPrefs.GetInt(SharedPreferences.Gems));
        Find("Canvas/rate_Us").SetActive(true);
        buttons.onClick_NoBtn();
        Assert.False(Active("Canvas/rate_Us"));
        // With an interstitial filled, declining the remove-ads popup hides it and shows the AdMob
        // ad.
        GoogleMobileAds.Api.InterstitialAd.fill = true;
        buttons.Add_No();
        Assert.False(Active("Canvas/ReamoveAdd"));
        Assert.True(Logged("AdMob interstitial shown"));
        // Host.Clear makes the store answer unpaid, so Add_yes and Noads(0) each ask for NOADS and
        // SOYes asks for SO, while RemoveAds stays empty.
        buttons.Add_yes();
        buttons.Noads(0);
        buttons.SOYes();
        Assert.Equal(2, Host.Log.Count(l => l == "Store asked for NOADS: unpaid"));
        Assert.True(Logged("Store asked for SO: unpaid"));
        Assert.Equal("", PlayerPrefs.GetString(SharedPreferences.RemoveAds));
        buttons.Cancel();
        Assert.False(Active("Canvas/specialOfferPopUp"));
        Find("Canvas/ReamoveAdd").SetActive(true);
        // Once RemoveAds is stored as true, one frame hides both no-ads buttons and the remove-ads
        // popup.
        PlayerPrefs.SetString(SharedPreferences.RemoveAds, "true");
        Frames(1);
        Assert.False(Active("Canvas/NoAdsButton") || Active("Canvas/NoAdsButton1") || Active("Canvas/ReamoveAdd"));
    }
}
