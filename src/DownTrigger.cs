/*
 * Relays trigger enter and exit events from this collider to the assigned DynamicMove, which keeps
 * the colliders inside; nothing happens when dm is unset.
 */
using UnityEngine;

public class DownTrigger : MonoBehaviour {
    public DynamicMove dm;
    void Start() {

    }

    public void OnTriggerEnter(Collider other) {
        if (dm != null) {
            dm.Enter(other);
        }
    }

    public void OnTriggerExit(Collider other) {
        if (dm != null) {
            dm.Exit(other);
        }
    }
}
