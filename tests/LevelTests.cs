/*
 * Level tests for starting a mission from PlayerPrefs ("Missionrs", "TotalScore"), mission targets
 * and wins, bonus pickups, timer and health failures, and the canvas overlays. Kill sets enemy
 * health to zero and steps 0.15 s so deaths and rewards are handled. Enabled turns a Behaviour
 * array into the indices of its enabled entries, so canvases are checked by number.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins are static: the tests run one after another, each from a cleared world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {
    [Fact]
    public void StartsM1OnEmptyPrefsAndASavedMissionOtherwise() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        Assert.Equal("M1", lvl.curMissions);
        // With empty prefs the level starts M1 and saves it back under "Missionrs".
        Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
        Assert.True(lvl.Images[0].activeSelf);
        Assert.Equal(new[] { 3 }, Enabled(lvl.Canvases));
        // Animals 0 to 25 start active; 26 stays hidden outside M4.
        Assert.True(lvl.WildAnimal[0].activeSelf && lvl.WildAnimal[25].activeSelf);
        Assert.False(lvl.WildAnimal[26].activeSelf);
        Assert.False(lvl.Cam2.enabled);
        // Cam2 is off at 0.05 s, on by 3.05 s and off again by 6.05 s.
        Engine.Step(3f);
        Assert.True(lvl.Cam2.enabled);
        Engine.Step(3f);
        Assert.False(lvl.Cam2.enabled);

        lvl = LevelScene.Build();
        // Prefs set after Build but before the first step still count, so the mission and score
        // are read on that step.
        PlayerPrefs.SetString("Missionrs", "M3");
        PlayerPrefs.SetInt("TotalScore", 500);
        Engine.Step(0.05f);
        Assert.Equal((500, "500"), (PlayerPrefs.GetInt("TotalScore"), lvl.Screentext.text));
        Assert.Equal("M3", lvl.curMissions);
        Assert.True(lvl.Images[2].activeSelf);
        Assert.False(lvl.Images[0].activeSelf);
    }

    [Fact]
    public void ExamplePlaysM1ToItsWin() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(7f);
        LevelScene.Hunt(lvl, lvl.WildAnimal[5]);
        Engine.Step(1f);
        // After the rabbit, the first counter shows 1 and the second 0, and M1 is not yet won.
        Assert.Equal(("1", "0"), (lvl.targettext[0].text, lvl.targettext[1].text));
        Assert.Equal("M1", lvl.curMissions);

        LevelScene.Hunt(lvl, lvl.WildAnimal[1]);
        Assert.Equal("M2", PlayerPrefs.GetString("Missionrs"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Same(lvl.soundwin, lvl.GetComponent<AudioSource>().clip);
        // Winning zeroes the target counters and saves M2 with a total score of 100.
        Assert.Equal((0, 0), (lvl.targets, lvl.targets1));
        Assert.True(lvl.foxobj[7].activeSelf);
        Assert.True(lvl.Images[1].activeSelf);
    }

    [Fact]
    public void M4IsWonByKillingTheFox() {
        LevelManager lvl = LevelScene.Build();
        PlayerPrefs.SetString("Missionrs", "M4");
        Engine.Step(0.05f);
        // M4 shows animal 26 and hides animal 0; killing 26 wins and brings 0 back.
        Assert.True(lvl.WildAnimal[26].activeSelf);
        Assert.False(lvl.WildAnimal[0].activeSelf);
        LevelScene.Hunt(lvl, lvl.WildAnimal[26]);
        Assert.Equal("M5", PlayerPrefs.GetString("Missionrs"));
        Assert.True(lvl.WildAnimal[0].activeSelf);
    }

    [Fact]
    public void M6EnteredFromM5NeedsTwoOfEachTarget() {
        LevelManager lvl = LevelScene.Build();
        PlayerPrefs.SetString("Missionrs", "M5");
        Engine.Step(0.05f);
        // Killing 8, 3 and 9 wins M5. The level moves straight into M6 with all three counters at
        // 0.
        Kill(lvl, 8, 3, 9);
        Assert.Equal("M6", lvl.curMissions);
        Assert.Equal((0, 0, 0), (lvl.targets, lvl.targets1, lvl.targets2));
        Kill(lvl, 6, 12, 0);
        Assert.Equal("M6", lvl.curMissions);
        // One kill of each target leaves M6 running, with counters 11 to 13 at "1"; the second
        // round wins.
        Assert.Equal(new[] { "1", "1", "1" }, lvl.targettext.Skip(11).Take(3).Select(t => t.text));
        Kill(lvl, 19, 25, 13);
        Assert.Equal("M7", PlayerPrefs.GetString("Missionrs"));
    }

    [Fact]
    public void BonusAddsItsAmountsAndIsGone() {
        LevelManager lvl = LevelScene.Build();
        var bonus = new GameObject("Bonus");
        bonus.AddComponent<Collider>();
        var thing = bonus.AddComponent<CollectableThing>();
        thing.AmountOfScore = 40;
        thing.AmountOfAddHealth = 10;
        thing.AmountOfRemoveHealth = 4;
        thing.AmountOfAddMaxHealth = 20;
        thing.AmountOfRemoveMaxHealth = 5;
        thing.AmountOfAddLives = 1;
        Engine.Step(0.05f);
        Engine.Touch(lvl.OurPlayer, bonus);
        Engine.Step(0.05f);
        Assert.Equal("40", lvl.Screentext.text);
        // From health 100, maximum 100 and 3 lives: 100 + 10 − 4 = 106, 100 + 20 − 5 = 115 and 3 +
        // 1 = 4; the bonus object is destroyed.
        Assert.Equal((106, 115, 4), (LevelManager.playerH, LevelManager.playerMH, LevelManager.lives));
        Assert.Null(GameObject.Find("Bonus"));
    }

    [Fact]
    public void TimerRunsDownWarnsThenTimeOutFailsTheLevel() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(15f);
        // The timer bar spans 150 s, so after 15 s it reads 1 − 15/150 = 0.9.
        Assert.Equal(0.9f, lvl.fuel.size, 2);
        Assert.DoesNotContain(5, Enabled(lvl.Canvases));
        Engine.Step(122f);
        // Warning canvas 5 is on by 137 s. At 150 s levelDecsion is 0, and failure canvas 0 shows
        // between 2.9 and 3.1 s later with time stopped.
        Assert.Contains(5, Enabled(lvl.Canvases));
        Engine.Step(13f);
        Assert.Equal(0, lvl.levelDecsion);
        Engine.Step(2.9f);
        Assert.DoesNotContain(0, Enabled(lvl.Canvases));
        Engine.Step(0.2f);
        Assert.Contains(0, Enabled(lvl.Canvases));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HitsLowerTheHealthBarWarnAndFailTheLevel() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        lvl.WildAnimal[3].GetComponent<Enemy>().Damage = 40;
        LevelScene.Approach(lvl, lvl.WildAnimal[3]);
        Engine.Step(0.5f);
        // A 40-damage hit takes the bar from 1 to 0.6 by 0.5 s; warning canvas 6 follows another
        // hit by 1.5 s.
        Assert.Equal(0.6f, lvl.bar.size, 3);
        Assert.DoesNotContain(6, Enabled(lvl.Canvases));
        Engine.Step(1f);
        Assert.Contains(6, Enabled(lvl.Canvases));
        Engine.Step(1f);
        // Lives drop to 2 by 2.5 s, and by 3.5 s health is back to 100 and the warning is cleared.
        // Failure canvas 0 still follows by 5.5 s, with time stopped and lives unchanged.
        Assert.Equal(2, LevelManager.lives);
        Engine.Step(1f);
        Assert.Equal(100, LevelManager.playerH);
        Assert.DoesNotContain(6, Enabled(lvl.Canvases));
        Assert.DoesNotContain(0, Enabled(lvl.Canvases));
        Engine.Step(2f);
        Assert.Contains(0, Enabled(lvl.Canvases));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, LevelManager.lives);
    }

    [Fact]
    public void TheMateHidesAndShowsCanvas7ForFiveSeconds() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        // An object tagged "Canvasactive" hides on touch and opens canvas 7, which is still on at
        // 4.95 s and off by 5.25 s.
        var mate = new GameObject("Mate") { tag = "Canvasactive" };
        mate.AddComponent<Collider>();
        Engine.Touch(lvl.OurPlayer, mate);
        Engine.Step(0.1f);
        Assert.False(mate.activeSelf);
        Assert.Contains(7, Enabled(lvl.Canvases));
        Engine.Step(4.8f);
        Assert.Contains(7, Enabled(lvl.Canvases));
        Engine.Step(0.3f);
        Assert.DoesNotContain(7, Enabled(lvl.Canvases));
    }

    [Fact]
    public void TwoChildFoxesBroughtHomeWinM7() {
        LevelManager lvl = LevelScene.Build();
        PlayerPrefs.SetString("Missionrs", "M7");
        Engine.Step(0.05f);
        Assert.True(lvl.foxobj[0].activeSelf && lvl.foxobj[1].activeSelf);
        // The child fox touches the level manager's own object, not the player. That hides
        // foxobj[0], shows foxobj[2], counts 1 and opens canvas 8 for under 5 s. The second child
        // fox shows foxobj[5] and wins, saving M8.
        Engine.Touch(lvl.gameObject, lvl.foxobj[0]);
        Engine.Step(0.1f);
        Assert.False(lvl.foxobj[0].activeSelf);
        Assert.True(lvl.foxobj[2].activeSelf);
        Assert.Equal("1", lvl.targettext[14].text);
        Assert.Contains(8, Enabled(lvl.Canvases));
        Engine.Step(5f);
        Assert.DoesNotContain(8, Enabled(lvl.Canvases));
        Engine.Touch(lvl.gameObject, lvl.foxobj[1]);
        Engine.Step(0.1f);
        Assert.True(lvl.foxobj[5].activeSelf);
        Assert.Equal("M8", PlayerPrefs.GetString("Missionrs"));
    }

    // Kills the animals by their WildAnimal index, as the player's attacks would.
    internal static void Kill(LevelManager lvl, params int[] animals) {
        foreach (int i in animals) {
            lvl.WildAnimal[i].GetComponent<Enemy>().Health = 0;
        }
        // The step lets each death be noticed and rewarded before the caller checks.
        Engine.Step(0.15f);
    }

    internal static int[] Enabled(Behaviour[] behaviours) {
        return Enumerable.Range(0, behaviours.Length).Where(i => behaviours[i].enabled).ToArray();
    }
}
