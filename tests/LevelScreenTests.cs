// The level screen's Levelselection, its fuel gauge and the Loading scene.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelScreenTests : SceneTest
{
    /// <summary>
    /// True once the car has been let go: its controller takes input again and its Rigidbody drag
    /// is back at 0.05.
    /// </summary>
    static bool Free(Levelselection screen)
    {
        return screen.Car.GetComponent<RCC_CarControllerV3>().canControl && screen.Car.GetComponent<Rigidbody>().drag == 0.05f;
    }

    [Fact]
    public void FirstRunShowsTheHelpOnceAndRunsTheAdSdksActions()
    {
        var screen = Scenes.LevelScreen();
        // Locked first, so the first assertion sees the frame freeing the car.
        screen.Car.GetComponent<RCC_CarControllerV3>().canControl = false;
        var log = Log(() => Engine.Frame(0.02f));
        Assert.True(Free(screen));
        Assert.True(screen.helpPopup.activeSelf);
        Assert.False(screen.StartPopUp.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isalreadyPlayed"));
        Assert.Contains("actions of page INGAME ran", log);
        screen.closeHelp();
        Assert.False(screen.helpPopup.activeSelf);
        Assert.True(screen.StartPopUp.activeSelf);
        screen.CLoseStartPopup();
        Assert.False(screen.StartPopUp.activeSelf);

        // PlayerPrefs outlive NewScene, so isalreadyPlayed is already 1 here and the help popup
        // stays hidden; with showAddType set, the frame's log holds no ad actions.
        screen = Scenes.LevelScreen();
        Levelselection.showAddType = true;
        log = Log(() => Engine.Frame(0.02f));
        Assert.False(screen.helpPopup.activeSelf);
        Assert.True(screen.StartPopUp.activeSelf);
        Assert.DoesNotContain("actions", log);

        Scenes.LevelScreen();
        Levelselection.showAddType = false;
        // Deactivated before the frame, this scene's gameConfigs never gets Awake, so
        // gameConfigs.mee still holds the previous scene's object, which NewScene marked destroyed
        // and which tests false.
        GameObject.Find("gameConfigs").SetActive(false);
        Assert.DoesNotContain("actions", Log(() => Engine.Frame(0.02f)));
    }

    [Fact]
    public void FuelBurnsWithGameTimeThenWarnsAndRunsOut()
    {
        var screen = Scenes.LevelScreen();
        var bar = screen.petrolObj.GetComponent<petrolvalue>().petrolBar;
        // The gauge's Update burns BurnRate per game second: 0.5 - 10 × 0.01 = 0.4 after this
        // frame, still above the low-fuel warning.
        petrolvalue.PetrofillValue = 0.5f;
        Engine.Frame(10);
        Assert.Equal(0.4f, bar.fillAmount, 4);
        Assert.False(screen.lowFuel.gameObject.activeSelf);
        // 0.4 - 20 × 0.01 = 0.2: the low-fuel warning shows, but the tank is not yet empty.
        Engine.Frame(20);
        Assert.Equal(0.2f, bar.fillAmount, 4);
        Assert.True(screen.lowFuel.gameObject.activeSelf);
        Assert.False(screen.outoffuelPage.activeSelf);
        // 0.2 - 30 × 0.01 = -0.1, which the gauge clamps to 0; the out-of-fuel page then shows and
        // the car is locked.
        Engine.Frame(30);
        Assert.Equal(0, bar.fillAmount);
        Assert.True(screen.outoffuelPage.activeSelf);
        Assert.False(screen.Car.GetComponent<RCC_CarControllerV3>().canControl);
    }

    [Fact]
    public void WatchingTheVideoToTheEndFillsTheTank()
    {
        var screen = Scenes.LevelScreen();
        petrolvalue.PetrofillValue = 0.1f;
        Engine.Frame(0.02f);
        screen.watchvideopopup();
        Assert.True(screen.watchvideoPopup.activeSelf);
        Assert.False(Free(screen));
        // Before Initialize the stub's IsReady is false, so no video plays and only the wait toast
        // appears.
        Assert.Contains("Toast: Video is getting ready, please wait", Log(screen.WatchVideo));
        Advertisement.Initialize("game");
        // Once initialized, the stub's Show calls back with Finished during the call, so the
        // refill can be asserted straight after it.
        Assert.Contains("Toast: Congratulations", Log(screen.WatchVideo));
        Assert.Equal(1, petrolvalue.PetrofillValue);
        Assert.Equal(1, screen.petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount);
        Assert.False(screen.lowFuel.gameObject.activeSelf);
        Assert.True(Free(screen));
        Assert.False(screen.watchvideoPopup.activeSelf);
    }

    [Fact]
    public void BuyingFuelTakesAThousandCashOrSaysThereIsNotEnough()
    {
        var screen = Scenes.LevelScreen();
        petrolvalue.PetrofillValue = 0.1f;
        Engine.Frame(0.02f);
        Assert.True(screen.lowFuel.gameObject.activeSelf);
        screen.watchvideopopup();
        PlayerPrefs.SetInt("TotalCash", 999);
        // 999 is one short of the 1000 price, so the tank stays near 0.1, under the 0.2 bound.
        screen.BuyFuel();
        Assert.True(screen.noEnoughCash.activeSelf);
        Assert.True(petrolvalue.PetrofillValue < 0.2f);
        PlayerPrefs.SetInt("TotalCash", 1000);
        screen.BuyFuel();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(screen.watchvideoPopup.activeSelf);
        Assert.True(Free(screen));
        Engine.Frame(0.02f);
        // The bar catches up only on the next frame, and one 0.02 s frame burns 0.0002, so 0.9998
        // is compared with 1 to three places.
        Assert.Equal(1, screen.petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount, 3);
        Assert.False(screen.lowFuel.gameObject.activeSelf);
    }

    [Fact]
    public void ClosingTheRefuelPopupWithAnEmptyTankGoesBackToTheOutOfFuelPage()
    {
        var screen = Scenes.LevelScreen();
        petrolvalue.PetrofillValue = 0;
        Engine.Frame(0.02f);
        // Hidden by hand, so the assertions below show that CLoseWatch, not the frame, brought the
        // page back.
        screen.outoffuelPage.SetActive(false);
        screen.watchvideopopup();
        screen.CLoseWatch();
        Assert.True(screen.outoffuelPage.activeSelf);
        Assert.False(screen.watchvideoPopup.activeSelf);
        Assert.False(Free(screen));

        // With fuel left, closing the same popup frees the car instead.
        petrolvalue.PetrofillValue = 0.5f;
        Engine.Frame(0.02f);
        screen.watchvideopopup();
        screen.CLoseWatch();
        Assert.False(screen.watchvideoPopup.activeSelf);
        Assert.True(Free(screen));
    }

    [Fact]
    public void PausePageStopsTimeUntilResumeOrHome()
    {
        var screen = Scenes.LevelScreen();
        Engine.Frame(0.02f);
        screen.PuasePage();
        Assert.True(screen.pausePage.activeSelf);
        // With timeScale 0, Engine.Frame gives Time.deltaTime 0, so the fuel stops burning.
        Assert.Equal(0, Time.timeScale);
        screen.resume();
        Assert.False(screen.pausePage.activeSelf);
        Assert.Equal(1, Time.timeScale);
        screen.PuasePage();
        // Time.timeScale outlives NewScene, so Home has to put it back to 1 or the next scene
        // would run with zero-length frames.
        screen.Home();
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(1, "CityTheme")]
    [InlineData(2, "ForestTheme")]
    [InlineData(0, "DesertTheme")]
    public void MissionBriefingShowsTheLevelAndOkLoadsItsTheme(int theme, string scene)
    {
        // Level 7 is a checkpoint level whose briefing asks for 10 checkpoints; the theme numbers
        // 1, 2 and 0 pick City, Forest and Desert.
        PlayerPrefs.SetInt("SelectedLevel", 7);
        PlayerPrefs.SetInt("SelectedTheme", theme);
        var screen = Scenes.LevelScreen();
        Engine.Frame(0.02f);
        screen.ShowTargetPopUp();
        Assert.False(Free(screen));
        Assert.True(screen.TargetPopUp.activeSelf);
        Assert.Equal("Check Point Level", screen.TargetTitleText.text);
        Assert.Equal("Clear 10 CheckPoints", screen.TargetText.text);
        screen.CloseTargetPopuUp();
        Assert.True(Free(screen));
        Assert.False(screen.TargetPopUp.activeSelf);
        screen.TagetOk();
        Assert.Equal("Loading", Application.loadedLevelName);
        Scenes.LoadingScene();
        Engine.Frame(0.02f);
        // TagetOk only asks for the Loading scene; the theme's scene is asked for by Loading's
        // Start on that scene's first frame, from the name left in Loading.LevelToGO.
        Assert.Equal(scene, Application.loadedLevelName);
    }
}
