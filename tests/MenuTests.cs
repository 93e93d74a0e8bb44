/*
 * Drives the main menu scene through taps, key presses and frame steps, then checks the loading
 * bar, showroom, purchases, level selection, colour, sound, rating and ad logic. The checks read
 * scene objects by path, PlayerPrefs values and the host log, where store requests and ad displays
 * leave lines. Shown renders the showroom's visible state as one string, so each showroom check is
 * a single string compare. Tests that change prefs or statics before tapping rely on the menu
 * reading them on the next tap or frame.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Order matters: Shown appends the active prompts in this order, so "Buy_Car1" always comes
    /// before "Button".
    /// </summary>
    static readonly string[] Prompts = { "Buy_Car1", "Buy_Car2", "Buy_Car3", "Buy_Car4", "Buy_Car5", "Buy_AllCars", "Button" };

    /// <summary>
    /// Single throws unless exactly one showroom model is active, so every call also checks that
    /// the models never overlap. Example: Car1 active with its buy prompt and button gives "Car1
    /// Buy_Car1 Button", and "accept" is added last only when the accept button is active.
    /// </summary>
    static string Shown()
    {
        string model = new[] { "Car", "Car1", "Car2", "Car3", "Car4", "Car5", "BuyAllCars" }.Single(m => Active("Showroom/" + m));
        var shown = new[] { model }.Concat(Prompts.Where(p => Active("Canvas/" + p)));
        return string.Join(" ", Active("UI Root/WindowShowroom/ButtonAccept") ? shown.Append("accept") : shown);
    }

    /// <summary>
    /// The frame after the tap lets the level selection window appear before callers look it up.
    /// </summary>
    static void OpenLevelSelection()
    {
        Tap("UI Root/WindowShowroom/ButtonAccept");
        Frames(1);
    }

    [Fact]
    public void LoadingBar_FillsOverLoadingTimeAndGoesWhenFull()
    {
        // After 59 frames the bar must read a quarter, within two decimals, and the label must
        // read 25. After 244 frames in all, the loader must be gone.
        Frames(59);
        Assert.Equal(0.25f, Get<Image>("Canvas/LoadingScript/LoadingBar").fillAmount, 2);
        Assert.Equal("25", Get<Text>("Canvas/LoadingScript/Percent").text);
        Frames(185);
        Assert.Null(Find("Canvas/LoadingScript"));
    }

    [Fact]
    public void Showroom_StepsShowTheBuyPromptOfAModelNotOwned()
    {
        Tap("ButtonRight");
        Assert.Equal("Car1 Buy_Car1 Button", Shown());
        // Stepping onto a model that is not owned leaves the stored car choice unchanged.
        Assert.Equal("Car", PlayerPrefs.GetString("Car"));
        Tap("ButtonLeft");
        Assert.Equal("Car accept", Shown());
    }

    [Fact]
    public void Showroom_OwnedModelsShowAcceptAndBothEndsWrap()
    {
        PlayerPrefs.SetString(SharedPreferences.CarTwo, "true");
        Tap("ButtonRight");
        Tap("ButtonRight");
        Assert.Equal("Car2 accept", Shown());
        Tap("ButtonLeft");
        Assert.Equal("Car1 Buy_Car1 Button", Shown());
        Tap("ButtonLeft");
        Tap("ButtonLeft");
        Assert.Equal("BuyAllCars Buy_AllCars", Shown());
        // Landing on the bundle stores its own choice value.
        Assert.Equal("All_Car", PlayerPrefs.GetString("Car"));
        Tap("ButtonLeft");
        Assert.Equal("Car5 Buy_Car5", Shown());
        Tap("ButtonRight");
        Assert.Equal("BuyAllCars Buy_AllCars", Shown());
        Tap("ButtonRight");
        Assert.Equal("Car accept", Shown());
    }

    [Fact]
    public void Showroom_AllVehiclesOwnedMarksTheFiveCarsOnBuyAllCars()
    {
        PlayerPrefs.SetString(SharedPreferences.AllVehicles, "true");
        Tap("ButtonLeft");
        Assert.Equal("BuyAllCars", Shown());
        Assert.Equal("", PlayerPrefs.GetString(SharedPreferences.CarThree));
        Tap("ButtonLeft");
        Tap("ButtonRight");
        Assert.Equal("BuyAllCars", Shown());
        Assert.All(new[] { SharedPreferences.CarOne, SharedPreferences.CarTwo, SharedPreferences.CarThree, SharedPreferences.CarFour, SharedPreferences.CarFive },
            key => Assert.Equal("true", PlayerPrefs.GetString(key)));
    }

    [Fact]
    public void Showroom_AcceptShowsOnceRatedAndEightSecondsIntoAnOwnedCar1()
    {
        Tap("ButtonRight");
        PlayerPrefs.SetString("rateusDone", "YES");
        Frames(1);
        Assert.Equal("Car1 Buy_Car1 Button accept", Shown());
        PlayerPrefs.SetString(SharedPreferences.CarOne, "true");
        Find("UI Root/WindowShowroom/ButtonAccept").SetActive(false);
        Frames(479);
        Assert.False(Active("UI Root/WindowShowroom/ButtonAccept"));
        Frames(2);
        Assert.True(Active("UI Root/WindowShowroom/ButtonAccept"));
    }

    [Fact]
    public void BuyVehicle_UnpaidGrantsNothing()
    {
        // Ids 1, 5 and 12 map to the product names Car_1, Car_5 and All_VEH in the log.
        foreach (int id in new[] { 1, 5, 12 }) ButtonRight.Buyitem(id);
        Assert.True(Logged("Store asked for Car_1: unpaid") && Logged("Store asked for Car_5: unpaid") && Logged("Store asked for All_VEH: unpaid"));
        // && binds tighter than ||, so this rejects any key starting with "Car" other than "Car"
        // itself, and also the all-vehicles key.
        Assert.DoesNotContain(Host.Prefs.Keys, k => k.StartsWith("Car") && k != "Car" || k == SharedPreferences.AllVehicles);
    }

    [Fact]
    public void Purchases_PaidGrantEachProductItsKeys()
    {
        // With paid answers on, each request grants only its own keys; CarFour stays empty after
        // buying car 3.
        Billing.Store.AnswerPaidInTests(true);
        var handler = Get<PurchaseHandler>("IAPHandler");
        ButtonRight.Buyitem(3);
        Assert.Equal("true", PlayerPrefs.GetString(SharedPreferences.CarThree));
        Assert.Equal("", PlayerPrefs.GetString(SharedPreferences.CarFour));
        handler.Purchase("NOADS");
        Assert.Equal("true", PlayerPrefs.GetString(SharedPreferences.RemoveAds));
        Assert.Equal("", PlayerPrefs.GetString(SharedPreferences.AllVehicles));
        handler.Purchase("All_VEH");
        Assert.Equal("true", PlayerPrefs.GetString(SharedPreferences.AllVehicles));
        Assert.Equal("true", PlayerPrefs.GetString(SharedPreferences.CarFive));
        // Clearing prefs first shows that "SO" alone grants the bundle, no-ads flag and Car1 and
        // Car4 keys.
        PlayerPrefs.DeleteAll();
        handler.Purchase("SO");
        Assert.All(new[] { SharedPreferences.AllVehicles, SharedPreferences.CarOne, SharedPreferences.CarFour, SharedPreferences.RemoveAds },
            key => Assert.Equal("true", PlayerPrefs.GetString(key)));
    }

    [Fact]
    public void LeaveShowroom_AcceptNextBackAndSelect()
    {
        OpenLevelSelection();
        Assert.NotNull(Find("UI Root/WindowLevelSelection(Clone)/ButtonLevel3"));
        Assert.Null(Find("WindowShowroom"));
        // Each reload starts a fresh menu so the Next, Back and Select paths begin from the same
        // showroom state.
        Host.LoadLevelNow(Scenes.Menu);
        Tap("ButtonRight");
        // Next opens level selection from Car1 even though it is unowned, hides every buy prompt,
        // and records index 1 in vehicleBought[0] and ButtonNext.vehicleID.
        Tap("ButtonNext");
        Assert.NotNull(Find("UI Root/WindowLevelSelection(Clone)"));
        Assert.Null(Find("WindowShowroom"));
        Assert.DoesNotContain(Prompts, p => Active("Canvas/" + p));
        Assert.Equal(1, PlayerPrefs.GetInt(SharedPreferences.vehicleBought[0]));
        Assert.Equal(1, ButtonNext.vehicleID);
        Host.LoadLevelNow(Scenes.Menu);
        Tap("ButtonRight");
        Tap("ButtonBack");
        Assert.NotNull(Find("UI Root/WindowTitle(Clone)/ButtonStart"));
        Assert.DoesNotContain(Prompts, p => Active("Canvas/" + p));
        Host.LoadLevelNow(Scenes.Menu);
        Tap("ButtonSelectVehicle");
        Assert.Equal(1, Manager.currentVehicleIndex);
    }

    [Fact]
    public void LevelSelection_LocksAboveTheUnlockedLevelAndLoadsAnOpenOne()
    {
        // With level 4 unlocked, levels up to 4 lose their lock and level 5 keeps it.
        PlayerInfo.currentUnlockedLevel = 4;
        OpenLevelSelection();
        const string window = "UI Root/WindowLevelSelection(Clone)/";
        Assert.False(Active(window + "ButtonLevel3/Lock") || Active(window + "ButtonLevel4/Lock"));
        Assert.True(Active(window + "ButtonLevel5/Lock"));
        // Tapping a locked level leaves the menu loaded after a frame.
        Tap(window + "ButtonLevel5");
        Frames(1);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
        // An open level closes the window at once, and one frame later loads scene 4 and stores 4
        // as the current level.
        Tap(window + "ButtonLevel4");
        Assert.Null(Find("UI Root/WindowLevelSelection(Clone)"));
        Frames(1);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(4, Manager.currentLevelIndex);
    }

    [Fact]
    public void Colour_StoresItAndRepaintsTheSpinningTractor()
    {
        Transform tractor = Find("rotatingTractor").transform;
        Frames(29);
        // After 29 frames the spin must reach about 28.6 degrees, within one decimal.
        Assert.Equal(28.6f, tractor.eulerAngles.y, 1);
        Tap("ButtonColor2");
        Assert.Equal(2, Manager.GetVehicleCurrentColor());
        Assert.Equal("tractor_green", Get<Renderer>("rotatingTractor/body_main").material.mainTexture.name);
        // Colour 3 followed by a repaint must leave the green texture in place.
        Manager.SetVehicleCurrentColor(3);
        Find("rotatingTractor").GetComponent<RotatingTractor>().UpdateChasisColor();
        Assert.Equal("tractor_green", Get<Renderer>("rotatingTractor/body_main").material.mainTexture.name);
    }

    [Fact]
    public void Sound_TogglesBothVolumesAndANewGameManagerReadsItBack()
    {
        Tap("ButtonSound");
        Assert.Equal(0f, Manager.soundVolume);
        Assert.Equal(0f, NGUITools.soundVolume);
        Assert.True(Active("ButtonSound/SpriteOff") && !Active("ButtonSound/SpriteOn"));
        // The static flags are reset to sound on before rebuilding, so the zero volumes read back
        // must come from stored prefs.
        Object.Destroy(Find("GameManager"));
        PlayerInfo.soundOn = true;
        NGUITools.soundVolume = 1f;
        Scenes.BuildGameManager();
        Assert.Equal(0f, Manager.soundVolume);
        Assert.Equal(0f, NGUITools.soundVolume);
        // Toggling back restores volume 1 and stores 1 under soundOn.
        Tap("ButtonSound");
        Assert.Equal(1f, Manager.soundVolume);
        Assert.Equal(1, PlayerPrefs.GetInt("soundOn"));
    }

    [Fact]
    public void Rate_FirstTapSwapsTheTextSecondOpensTheStore()
    {
        // The first tap only swaps the text; no URL is opened until the second.
        Tap("ButtonRateMe");
        Assert.True(Active("ButtonRateMe/TextTwo") && !Active("ButtonRateMe/TextOne"));
        Assert.Empty(Host.Log.Where(l => l.StartsWith("OpenURL")));
        Tap("ButtonRateMe");
        Assert.True(Logged("OpenURL market://details?id=com.example.parking3d"));
        Assert.Null(Find("PopupRateMe"));
        Tap("ButtonRateUs");
        Assert.Equal("YES", PlayerPrefs.GetString("rateusDone"));
        PlayerPrefs.DeleteAll();
        Get<ControlCanvasButtons>("Canvas/ControlCanvasButtons").Rate_US();
        Assert.Equal("YES", PlayerPrefs.GetString("rateusDone"));
        // Three opens in all: the second rate tap, ButtonRateUs and Rate_US each open the package
        // URL once.
        Assert.Equal(3, Host.Log.Count(l => l == "OpenURL " + GameData.Instance.packageURL));
    }

    [Fact]
    public void RemoveAds_BuysNoAdsAndHidesTheButtonOnceRemoved()
    {
        OpenLevelSelection();
        // Without payment the request is only logged, so the button stays; once the pref is set it
        // is hidden within a frame.
        Tap("WindowLevelSelection(Clone)/ButtonNoAdds");
        Assert.True(Logged("Store asked for NOADS: unpaid"));
        Frames(1);
        Assert.True(Active("WindowLevelSelection(Clone)/ButtonNoAdds"));
        PlayerPrefs.SetString(SharedPreferences.RemoveAds, "true");
        Frames(1);
        Assert.False(Active("WindowLevelSelection(Clone)/ButtonNoAdds"));
    }

    [Fact]
    public void Interstitials_AdMobShowsUnlessAdsAreRemovedOrPro()
    {
        GoogleMobileAds.Api.InterstitialAd.fill = true;
        Ads.ShowAds();
        // Later calls must add nothing: the pro flag blocks ShowAds and the AdMob call, and the
        // no-ads pref blocks those and the startup ad. The final check counts every shown line in
        // the test.
        Assert.Single(Host.Log, l => l.StartsWith("AdMob interstitial shown"));
        GameData.Instance.isProVersion = true;
        Ads.ShowAds();
        Ads.ShowAdMobInterstitial();
        GameData.Instance.isProVersion = false;
        PlayerPrefs.SetString(SharedPreferences.RemoveAds, "true");
        Ads.ShowAds();
        Ads.ShowAdMobInterstitial();
        Ads.ShowAdOnStartUp();
        Assert.Single(Host.Log, l => l.Contains("shown"));
    }

    [Fact]
    public void ShowAdsWithPref_PicksTheMatchingNetworkInOrderElseTheOneAtLevelOne()
    {
        Chartboost.adAvailable = AppLovin.adAvailable = GoogleMobileAds.Api.InterstitialAd.fill = true;
        Ads.CacheAdsOnStartUp();
        PlayerPrefs.SetInt(SharedPreferences.CB, 2);
        PlayerPrefs.SetInt(SharedPreferences.AL, 2);
        PlayerPrefs.SetInt(SharedPreferences.AM, 3);
        // Trace with CB=2, AL=2, AM=3. Level 3 picks AdMob. Level 2 matches both and picks
        // Chartboost, the first in order. Level 5 matches none and nothing is at level 1, so
        // nothing shows. After AL becomes 1, level 5 falls back to AppLovin.
        Ads.showAdsWithPref(3);
        Ads.showAdsWithPref(2);
        Ads.showAdsWithPref(5);
        PlayerPrefs.SetInt(SharedPreferences.AL, 1);
        Ads.showAdsWithPref(5);
        Assert.Equal(new[] { "AdMob", "Chartboost", "AppLovin" }, Host.Log.Where(l => l.Contains("shown")).Select(l => l.Split(' ')[0]));
    }

    [Fact]
    public void Fallbacks_ChartboostThenAppLovinThenUnityAdsAndLoadFailures()
    {
        Chartboost.adAvailable = AppLovin.adAvailable = true;
        // Caching while both networks are available lets the startup ad show both after
        // availability drops.
        Ads.CacheAdsOnStartUp();
        Chartboost.adAvailable = AppLovin.adAvailable = false;
        Ads.ShowAdOnStartUp();
        Assert.Equal(new[] { "Chartboost", "AppLovin" }, Host.Log.Where(l => l.Contains("shown")).Select(l => l.Split(' ')[0]));
        UnityEngine.Advertisements.Advertisement.adReady = true;
        GoogleMobileAds.Api.InterstitialAd.fill = true;
        // With Unity Ads ready and AdMob filled, the Chartboost call adds Unity and then AdMob in
        // that order; the first word of each log line names the network.
        Ads.showChartboostAds();
        Assert.Equal(new[] { "Chartboost", "AppLovin", "Unity", "AdMob" }, Host.Log.Where(l => l.Contains("shown")).Select(l => l.Split(' ')[0]));
    }

    [Fact]
    public void BackKey_OpensThePreCloseWindowOnceAndItsButtonsResumeOrQuit()
    {
        // Two Escape presses must open only one window. It pauses time and hides the spinning
        // tractor's renderers.
        Host.PressKey(KeyCode.Escape);
        Frames(1);
        Host.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Get<Renderer>("rotatingTractor/wheel_front_left").enabled);
        Tap("WindowPreClose(Clone)/ButtonCloseGame");
        Assert.True(Logged("Quit"));
        // Next resumes at full time scale, shows the tractor again and closes the window; a later
        // Escape opens it anew.
        Tap("WindowPreClose(Clone)/ButtonNext");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<Renderer>("rotatingTractor/body_main").enabled);
        Assert.Null(Find("WindowPreClose(Clone)"));
        Tap("PopupRateMe/ButtonCloseWindow");
        Assert.Null(Find("PopupRateMe"));
        Host.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.NotNull(Find("WindowPreClose(Clone)"));
    }

    [Fact]
    public void StorePanel_SwapsPanelsAndBuysAsTheShowroomDoes()
    {
        OpenLevelSelection();
        var canvas = Get<MainMenuCanvasScript>("Canvas/MainMenuCanvasScript");
        // The store panel and menu panel swap visibility both ways, and BuyIt(2) sends the same
        // Car_2 request as the showroom.
        canvas.OpenStore();
        Assert.True(!Active("Canvas/MenuPanel") && Active("Canvas/StorePanel"));
        canvas.BuyIt(2);
        Assert.True(Logged("Store asked for Car_2: unpaid"));
        canvas.CloseStore();
        Assert.True(Active("Canvas/MenuPanel") && !Active("Canvas/StorePanel"));
    }
}
