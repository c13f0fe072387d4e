// The scripts on the levels' props, cars and buttons.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PropTests : SceneTest
{
    [Fact]
    public void PatrollingCarMovesTowardPos2AtItsSpeedKeepingItsHeight()
    {
        var car = Scenes.Add<Carpatrol>("PatrolCar");
        car.Pos2 = new GameObject("Pos2").transform;
        car.Pos2.position = new Vector3(10, 5, 0);
        car.Speed = 4;
        // Speed 4 for 0.5 s is a step of 2. The target's height of 5 is dropped, so the car moves
        // along x only, to (2, 0, 0); heading for (10, 5, 0) itself would give about (1.79, 0.89,
        // 0).
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(2, 0, 0), car.transform.position);
        // 4 × 5 = 20 is more than the 8 left, so MoveTowards stops on the target, (10, 0, 0).
        Engine.Frame(5);
        Assert.Equal(new Vector3(10, 0, 0), car.transform.position);
    }

    [Fact]
    public void LookAheadFacesWorldForwardEveryFrame()
    {
        var look = Scenes.Add<DummyLook>("Dummy");
        // Turned to +X first, so the frame's reset to world forward can be seen.
        look.transform.forward = new Vector3(1, 0, 0);
        Engine.Frame(0.02f);
        Assert.Equal(Vector3.forward, look.transform.forward);
    }

    [Fact]
    public void ExactlyOneCharacterOfEachPairIsActive()
    {
        var characters = Scenes.Add<characterEnableScript>("Characters");
        characters.char1One = new GameObject("char1One");
        characters.char1two = new GameObject("char1two");
        characters.char2One = new GameObject("char2One");
        characters.char2two = new GameObject("char2two");
        characters.char3One = new GameObject("char3One");
        characters.char3Two = new GameObject("char3Two");
        // Only the pairing is checked; which character of each pair ends up active is not.
        Engine.Frame(0.02f);
        Assert.NotEqual(characters.char1One.activeSelf, characters.char1two.activeSelf);
        Assert.NotEqual(characters.char2One.activeSelf, characters.char2two.activeSelf);
        Assert.NotEqual(characters.char3One.activeSelf, characters.char3Two.activeSelf);
    }

    [Fact]
    public void TreeFallsOnceIsFallIsSet()
    {
        var trap = Scenes.Add<fallingtree>("FallingTree");
        trap.Tree = new GameObject("Tree");
        var body = trap.Tree.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Engine.Frame(0.02f);
        Assert.True(body.isKinematic);
        trap.isFall = true;
        Engine.Frame(0.02f);
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void ButtonsPlaySoundThreeAndDoorsPlayFourAndFiveInTurn()
    {
        // A level scene is built first so that BGSoundManager.instance exists; ThemeScene gives it
        // six clips, indexed 0 to 5.
        Level(1);
        var button = Scenes.Add<ButtonSound>("Button");
        var door = Scenes.Add<dooropencloseSound>("Door");
        Engine.Frame(0.02f);
        var sound = BGSoundManager.instance;
        button.OnPointerClick(new PointerEventData());
        Assert.Same(sound.clips[3], sound.source.clip);
        var played = new List<AudioClip>();
        // Three clicks show the door's clip alternating: 4, 5, then 4 again.
        for (int click = 0; click < 3; click++)
        {
            door.OnPointerClick(new PointerEventData());
            played.Add(sound.source.clip);
        }
        Assert.Equal(new[] { sound.clips[4], sound.clips[5], sound.clips[4] }, played);
    }
}
