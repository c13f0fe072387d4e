// A theme scene's GameManager and the level scripts that end a level.
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LevelStartSpawnsACopyOfTheCarAtTheLevelsSpawnPoint()
    {
        var game = Level(3);
        // ThemeScene places each LevelNPos at (N × 100, 0, 50), so this spawn point is at (300, 0,
        // 50).
        var spawn = GameObject.Find("Level3Pos").transform;
        // Facing +X gives LookRotation a yaw of 90°, the rotation (0, 0.707, 0, 0.707); it is set
        // before the first frame, so the comparison below shows the spawned car took the spawn
        // point's rotation and not the prefab's.
        spawn.forward = new Vector3(1, 0, 0);
        Engine.Frame(0.02f);
        // The spawned car must be a separate object from the prefab, and it is the one the minimap
        // follows.
        Assert.NotSame(game.PlayerCarPrefab, game.PlayerCar);
        Assert.Same(game.PlayerCar, game.MapScript.m_Target);
        Assert.Equal(spawn.position, game.PlayerCar.transform.position);
        Assert.Equal(spawn.localRotation, game.PlayerCar.transform.localRotation);
        Assert.True(game.MiniMapObj.activeSelf);
    }

    [Theory]
    [InlineData(2, "speed: 90", false)]
    [InlineData(15, null, true)]
    public void LevelHudHidesThePopupsAndShowsOnlyTheLevelsTarget(int level, string target, bool fuel)
    {
        var game = Level(level);
        // Frozen before the first frame, so the final assertion shows that starting the level sets
        // timeScale back to 1; this frame's deltaTime is 0.
        Time.timeScale = 0;
        Engine.Frame(0.02f);
        foreach (var popup in new[] { game.OverSpeedPopUp, game.levelCompletePopUp, game.levelFailPopUp, game.callPopup, game.TargetPopUp, game.TimerText.gameObject })
        {
            Assert.False(popup.activeSelf);
        }
        // Level 2 shows a speed target and no fuel gauge; level 15 shows no target HUD but does
        // show the fuel gauge.
        Assert.Equal(target != null, game.TargetHudObj.activeSelf);
        if (target != null)
        {
            Assert.Equal(target, game.TargetTextHud.text);
        }
        Assert.Equal(fuel, game.FuelObj.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LiveHudFollowsOverSpeedAndTheLevelsCounters()
    {
        var game = Level(2);
        // The over-speed popup follows isOverSpeed on every frame: shown, then hidden again.
        game.isOverSpeed = true;
        Engine.Frame(0.02f);
        Assert.True(game.OverSpeedPopUp.activeSelf);
        game.isOverSpeed = false;
        Engine.Frame(0.02f);
        Assert.False(game.OverSpeedPopUp.activeSelf);

        game = Level(5);
        Engine.Frame(0.02f);
        // ThemeScene gives the ramp rewards a total of 10, so 3 collected reads "Rewards:3/10".
        LevelManager.instance.RewardLevel.GetComponent<rewardLevel>().CurrentRewardPoint = 3;
        Engine.Frame(0.02f);
        Assert.Equal("Rewards:3/10", game.TargetTextHud.text);

        game = Level(14);
        // Added after the level is built, the checkpoints still wake within the next frame,
        // because Engine.Frame repeats Awake until no new script is left.
        var checkpoints = Scenes.Add<CheckPointScript>("CheckPoints");
        checkpoints.TargetCheckPoint = 12;
        checkpoints.ChechpointValue = 4;
        Engine.Frame(0.02f);
        Assert.Equal("Checkpoints:4/12", game.TargetTextHud.text);

        game = Level(12);
        Scenes.Add<TotalspeedTrapChecker>("SpeedTraps").totalTrapCount = 5;
        // The trap count is static, so it is set directly and not on the added object.
        TotalspeedTrapChecker.SpeedTrapCount = 2;
        Engine.Frame(0.02f);
        Assert.Equal("Speed Trap Count:2/5", game.TargetTextHud.text);
    }

    [Fact]
    public void LevelEndAsksForTheResultScene()
    {
        var game = Level(1);
        Engine.Frame(0.02f);
        // No result scene is asked for while neither flag is set.
        Assert.Null(Application.loadedLevelName);
        game.isLevelcomple = true;
        Engine.Frame(0.02f);
        Assert.Equal("LevelComplete", Application.loadedLevelName);
        // The complete flag is cleared first, so the fail flag alone decides which scene is asked
        // for.
        game.isLevelcomple = false;
        game.islevelfail = true;
        Engine.Frame(0.02f);
        Assert.Equal("LevelFail", Application.loadedLevelName);
    }

    [Fact]
    public void TargetOkOnLevelFourBringsTheAiCar()
    {
        var game = Level(4);
        Engine.Frame(0.02f);
        game.TargetPopUp.SetActive(true);
        // Frozen to show that TragetOk sets timeScale back to 1 as well as bringing out the AI car
        // that ThemeScene left hidden.
        Time.timeScale = 0;
        game.TragetOk();
        Assert.False(game.TargetPopUp.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(LevelManager.instance.AICar.activeSelf);
    }

    [Fact]
    public void PauseMenuStopsTheCarUntilResumeAndHomeOrReplayAskForAScene()
    {
        var game = Level(1);
        Engine.Frame(0.02f);
        var body = game.PlayerCar.GetComponent<Rigidbody>();
        var controller = game.PlayerCar.GetComponent<RCC_CarControllerV3>();
        // The car is moving, so the pause is seen zeroing its velocity; drag 100 holds it still,
        // and Resume restores 0.05.
        body.velocity = new Vector3(0, 0, 20);
        game.PauseGame();
        Assert.Equal(new Vector3(0, 0, 0), body.velocity);
        Assert.Equal(100, body.drag);
        Assert.False(controller.canControl);
        Assert.True(game.PausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.Resume();
        Assert.False(game.PausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.05f, body.drag);
        Assert.True(controller.canControl);
        game.Home();
        Assert.Equal("menu", Application.loadedLevelName);
        // LoadLevel(int) clears loadedLevelName, so a null name after Replay shows that it asked
        // for a scene by index, and that index is 4.
        Application.loadedLevel = 4;
        game.Replay();
        Assert.Equal(4, Application.loadedLevel);
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void ReachingTheTargetCheckpointCompletesTheLevel()
    {
        var game = Level(7);
        var checkpoints = Scenes.Add<CheckPointScript>("CheckPoints");
        checkpoints.TargetCheckPoint = 10;
        // 9 of 10 leaves the level open; reaching 10 completes it on the next frame.
        checkpoints.ChechpointValue = 9;
        Engine.Frame(0.02f);
        Assert.False(game.isLevelcomple);
        checkpoints.ChechpointValue = 10;
        Engine.Frame(0.02f);
        Assert.True(game.isLevelcomple);
    }

    [Fact]
    public void OnlyTheAiReachingTheEndFailsTheLevelAFifthOfASecondLater()
    {
        var game = Level(11);
        var end = Scenes.Add<EndPointTrigger>("EndPoint");
        end.TrainCamera = Scenes.Hidden("TrainCamera");
        Engine.Frame(0.02f);
        // The Player touching the end point changes nothing.
        Engine.TriggerEnter(end.gameObject, Body("Player"));
        Assert.True(end.gameObject.activeSelf);
        // DummyAI touching it brings up the train camera and hides the end point, but the fail is
        // still pending.
        Engine.TriggerEnter(end.gameObject, Body("DummyAI"));
        Assert.True(end.TrainCamera.activeSelf);
        Assert.False(end.gameObject.activeSelf);
        // Invokes fire by game time: 0.15 s after the trigger is short of a fifth of a second, and
        // 0.15 + 0.1 = 0.25 s is past it.
        Engine.Frame(0.15f);
        Assert.False(game.islevelfail);
        Engine.Frame(0.1f);
        Assert.True(game.islevelfail);
    }

    [Theory]
    [InlineData("Player", "LevelFail")]
    [InlineData("AI", null)]
    public void FollowTriggerFailsTheLevelOnlyWhenThePlayerCrossesFirst(string first, string scene)
    {
        Level(4);
        Scenes.Add<followthecar>("FollowTheCar");
        var trigger = Scenes.Add<followcarTrigger>("FollowTrigger");
        Engine.Frame(0.02f);
        // The Player first leaves the trigger active, and two frames on LevelFail is asked for;
        // the AI first hides the trigger and asks for no scene.
        Engine.TriggerEnter(trigger.gameObject, Body(first));
        Assert.Equal(first == "Player", trigger.gameObject.activeSelf);
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Assert.Equal(scene, Application.loadedLevelName);
    }
}
