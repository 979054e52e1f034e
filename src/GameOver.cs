/*
 * Game-over screen that loops gameOverMusic and draws an immediate-mode GUI title with two
 * buttons, one to retry the current scene and one to return to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {
    public GUISkin guiSkin;
    public AudioClip gameOverMusic;

    void Start() {
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().clip = gameOverMusic;
        GetComponent<AudioSource>().Play();
    }

    void OnGUI() {
        GUI.skin = guiSkin;
        GUI.Label(new Rect(0, 30, Screen.width, 200), "Game Over", "GameOver");

        if (GUI.Button(new Rect(Screen.width / 3, Screen.height - 200, Screen.width / 3, 100), "Try Again", "MButton")) {
            // Reloading by the active scene's build index restarts the level from its initial
            // state.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        if (GUI.Button(new Rect(Screen.width / 3, Screen.height - 100, Screen.width / 3, 100), "Main Menu", "MButton")) {
            // Build index 0 is the first scene in the build list.
            SceneManager.LoadScene(0);
        }
    }
}
