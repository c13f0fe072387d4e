// The engine's state is static, so the tests run one at a time, and each starts from a new scene
// with PlayerPrefs cleared, as a new run of the game would.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.NewScene();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        petrolvalue.PetrofillValue = 1;
        Levelselection.showAddType = false;
        Application.loadedLevelName = null;
    }

    protected static GameManager Level(int level)
    {
        PlayerPrefs.SetInt("SelectedLevel", level);
        return Scenes.ThemeScene();
    }

    protected static Collider Body(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    }

    // What the game and the stand-ins log while the action runs.
    protected static string Log(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
