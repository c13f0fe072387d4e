// The start. Unity, the host, can't be had here, so this program does the host's part and no more: it
// builds each scene's objects, wires the scripts' public fields as the scene would, and runs frames.
// Usage: dotnet run --project example -- LEVEL THEME   (LEVEL 1 to 15; THEME 1 city, 2 forest, else desert)
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    public static GameObject Car(string name)
    {
        var car = new GameObject(name) { tag = "Player" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<RCC_CarControllerV3>();
        return car;
    }

    // The fuel gauge comes first, so that its bar is set before Levelselection reads it in a frame.
    public static Levelselection LevelScreen()
    {
        Engine.NewScene();
        var gauge = Add<petrolvalue>("Petrol");
        gauge.petrolBar = Add<Image>("PetrolBar");
        var screen = Add<Levelselection>("Levelselection");
        screen.petrolObj = gauge.gameObject;
        screen.Car = Car("Car");
        screen.StartPopUp = new GameObject("StartPopUp");
        screen.helpPopup = Hidden("HelpPopup");
        screen.watchvideoPopup = Hidden("WatchVideoPopup");
        screen.noEnoughCash = Hidden("NoEnoughCash");
        screen.pausePage = Hidden("PausePage");
        screen.outoffuelPage = Hidden("OutOfFuelPage");
        screen.TargetPopUp = Hidden("TargetPopUp");
        screen.TargetTitleText = Add<Text>("TargetTitleText");
        screen.TargetText = Add<Text>("TargetText");
        screen.lowFuel = Hidden("LowFuel").AddComponent<Text>();
        Add<gameConfigs>("gameConfigs");
        return screen;
    }

    public static void LoadingScene()
    {
        Engine.NewScene();
        Add<Loading>("Loading");
    }

    // A theme scene: the spawn points of the fifteen levels, the HUD, the level's objects and the sound.
    public static GameManager ThemeScene()
    {
        Engine.NewScene();
        for (int level = 1; level <= 15; level++)
        {
            new GameObject("Level" + level + "Pos").transform.position = new Vector3(level * 100, 0, 50);
        }
        var game = Add<GameManager>("GameManager");
        game.PlayerCarPrefab = Car("PlayerCar");
        game.MiniMapObj = Hidden("MiniMap");
        game.MapScript = game.MiniMapObj.AddComponent<bl_MiniMap>();
        game.OverSpeedPopUp = new GameObject("OverSpeedPopUp");
        game.levelCompletePopUp = new GameObject("LevelCompletePopUp");
        game.levelFailPopUp = new GameObject("LevelFailPopUp");
        game.TargetPopUp = new GameObject("TargetPopUp");
        game.callPopup = new GameObject("CallPopup");
        game.TargetHudObj = new GameObject("TargetHud");
        game.PausePanel = Hidden("PausePanel");
        game.FuelObj = Hidden("Fuel");
        game.TargetTitleText = Add<Text>("TargetTitleText");
        game.TargetText = Add<Text>("TargetText");
        game.TimerText = Add<Text>("TimerText");
        game.TargetTextHud = Add<Text>("TargetTextHud");
        var levelManager = Add<LevelManager>("LevelManager");
        levelManager.RewardLevel = new GameObject("RewardLevel");
        levelManager.RewardLevel.AddComponent<rewardLevel>().TotalRewardPoint = 10;
        levelManager.AICar = Hidden("AICar");
        var sound = Add<BGSoundManager>("BGSoundManager");
        sound.source = sound.gameObject.AddComponent<AudioSource>();
        sound.clips = new AudioClip[6];
        for (int i = 0; i < sound.clips.Length; i++)
        {
            sound.clips[i] = new AudioClip { name = "Sound" + i };
        }
        Add<gameConfigs>("gameConfigs");
        return game;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // As the menu saves them.
        PlayerPrefs.SetInt("SelectedLevel", int.Parse(args[0]));
        PlayerPrefs.SetInt("SelectedTheme", int.Parse(args[1]));
        var screen = Scenes.LevelScreen();
        Engine.Frame(0.02f);
        screen.ShowTargetPopUp();
        Debug.Log("Mission: " + screen.TargetTitleText.text + ": " + screen.TargetText.text);
        screen.TagetOk();
        Scenes.LoadingScene();
        Engine.Frame(0.02f);
        var game = Scenes.ThemeScene();
        for (int frame = 0; frame < 3; frame++)
        {
            Engine.Frame(0.02f);
        }
        Debug.Log("Car spawned at " + game.PlayerCar.transform.position);
        Debug.Log("Target HUD: " + (game.TargetHudObj.activeSelf ? game.TargetTextHud.text : "(hidden)"));
    }
}
