/*
 * Pickup that fires when an object tagged Player enters its trigger. It adds its inspector amounts
 * to LevelManager's static score, max health, health and lives, then tells the _LevelManager
 * object before removing itself.
 */
using UnityEngine;

public class CollectableThing : MonoBehaviour {
    public int AmountOfScore;
    public int AmountOfBonuses;
    public int AmountOfAddHealth;
    public int AmountOfRemoveHealth;
    public int AmountOfAddMaxHealth;
    public int AmountOfRemoveMaxHealth;
    public int AmountOfAddLives;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
			LevelManager.score += AmountOfScore;
			LevelManager.playerMH += AmountOfAddMaxHealth;
			LevelManager.playerMH -= AmountOfRemoveMaxHealth;
			LevelManager.playerH += AmountOfAddHealth;
			LevelManager.playerH -= AmountOfRemoveHealth;
			LevelManager.lives += AmountOfAddLives;
			GameObject.Find("_LevelManager").SendMessage("BonusCollected");
            // Destroying the pickup at once keeps a later trigger entry from paying out a second
            // time.
            Destroy(gameObject);
        }
    }
}
