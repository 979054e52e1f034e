/*
 * Tests that build bare GameObjects after Engine.Reset, with no level, for a crashing platform and
 * the game over screen. ShowGameOver adds an AudioSource and a GameOver holding a new clip, then
 * steps once so the music starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests {
    [Fact]
    public void ATouchedPlatformIsGoneAfterCrashAfter() {
        Engine.Reset();
        var player = new GameObject("Fox") { tag = "Player" };
        player.AddComponent<Collider>();
        var platform = new GameObject("Platform");
        platform.AddComponent<Collider>();
        // With CrashAfter 2, the touched platform still exists at 1.9 s and is destroyed by 2.1 s.
        platform.AddComponent<CrashingPlatform>().CrashAfter = 2;
        Engine.Step(0.05f);
        Engine.Touch(player, platform);
        Engine.Step(1.9f);
        Assert.NotNull(GameObject.Find("Platform"));
        Engine.Step(0.2f);
        Assert.Null(GameObject.Find("Platform"));
    }

    [Fact]
    public void GameOverLoopsItsMusicAndItsButtonsLoadScenes() {
        Engine.Reset();
        // Scene 2 is loaded first so that "Try Again" reloading it leaves build index 2. The
        // reload clears the game over screen. "Main Menu" loads index 0.
        SceneManager.LoadScene(2);
        AudioSource music = ShowGameOver();
        Assert.True(music.isPlaying && music.loop);
        Assert.Same(music.GetComponent<GameOver>().gameOverMusic, music.clip);

        GUI.Click("Try Again");
        Engine.Step(0.05f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("Game over"));

        ShowGameOver();
        GUI.Click("Main Menu");
        Engine.Step(0.05f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    static AudioSource ShowGameOver() {
        var screen = new GameObject("Game over");
        var music = screen.AddComponent<AudioSource>();
        screen.AddComponent<GameOver>().gameOverMusic = new AudioClip();
        Engine.Step(0.05f);
        return music;
    }
}
