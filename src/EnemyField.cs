using UnityEngine;

public class EnemyField : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		Enemy enemy = gameObject.transform.parent.GetComponent<Enemy> ();
		if (other.gameObject.tag == "Player") {
			enemy.goodAttack = true;
			// goodAttack is set first because SendMessage runs the parent's Activate handlers at
			// once, so they already see it true.
			gameObject.transform.parent.gameObject.SendMessage("Activate");
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			
			// Only DeActivate is sent; goodAttack is not reset here.
			gameObject.transform.parent.gameObject.SendMessage("DeActivate");
		}
	}
}
