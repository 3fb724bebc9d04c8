/*
 * Destroys its game object once the per-frame countdown of life drops below zero.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {
    public float life = 1.0f;

    void Update() {
        life -= Time.deltaTime;
        if (life < 0)
            Destroy(this.gameObject);
    }
}
