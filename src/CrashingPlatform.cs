/*
 * Platform that destroys itself CrashAfter seconds after an object tagged Player enters its
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class CrashingPlatform : MonoBehaviour {
    public float CrashAfter;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            StartCoroutine(Des());
        }
    }

    IEnumerator Des() {
        yield return new WaitForSeconds(CrashAfter);
        Destroy(gameObject);
    }
}
