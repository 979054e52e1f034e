using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins are static: the tests run one after another, each from a cleared world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {
    [Fact]
    public void L1_StartsM1OnEmptyPrefsAndASavedMissionOtherwise() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        Assert.Equal("M1", lvl.curMissions);
        Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
        Assert.True(lvl.Images[0].activeSelf);
        Assert.Equal(new[] { 3 }, Enabled(lvl.Canvases));
        Assert.True(lvl.WildAnimal[0].activeSelf && lvl.WildAnimal[25].activeSelf);
        Assert.False(lvl.WildAnimal[26].activeSelf);
        Assert.False(lvl.Cam2.enabled);
        Engine.Step(3f);
        Assert.True(lvl.Cam2.enabled);
        Engine.Step(3f);
        Assert.False(lvl.Cam2.enabled);

        lvl = LevelScene.Build();
        PlayerPrefs.SetString("Missionrs", "M3");
        Engine.Step(0.05f);
        Assert.Equal("M3", lvl.curMissions);
        Assert.True(lvl.Images[2].activeSelf);
        Assert.False(lvl.Images[0].activeSelf);
    }

    [Fact]
    public void L2_L3_ExamplePlaysM1ToItsWin() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(7f);
        LevelScene.Hunt(lvl, lvl.WildAnimal[5]);
        Engine.Step(1f);
        Assert.Equal(("1", "0"), (lvl.targettext[0].text, lvl.targettext[1].text));
        Assert.Equal("M1", lvl.curMissions);

        LevelScene.Hunt(lvl, lvl.WildAnimal[1]);
        Assert.Equal("M2", PlayerPrefs.GetString("Missionrs"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Same(lvl.soundwin, lvl.GetComponent<AudioSource>().clip);
        Assert.Equal((0, 0), (lvl.targets, lvl.targets1));
        Assert.True(lvl.foxobj[7].activeSelf);
        Assert.True(lvl.Images[1].activeSelf);
    }

    internal static int[] Enabled(Behaviour[] behaviours) {
        return Enumerable.Range(0, behaviours.Length).Where(i => behaviours[i].enabled).ToArray();
    }
}
