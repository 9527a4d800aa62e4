/*
 * Plays a random drop sound from the scene's BriansHouse at this object's position on each
 * collision, except during the first two seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Rigidbody))]
public class Pickupable : MonoBehaviour {

    BriansHouse bh;
    bool warmUp;

    private void Start() {
        bh = FindObjectOfType<BriansHouse>();

        StartCoroutine(WarmUp()); // allow thing to settle before dropping sounds
    }

    private void OnCollisionEnter() {
        // If no BriansHouse was found at Start, collisions stay silent.
        if(!warmUp && bh) {
            // The integer Random.Range excludes its upper bound, so the index always lands inside
            // dropSounds.
            int randomIndex = Random.Range(0, bh.dropSounds.Length);
            AudioSource.PlayClipAtPoint(bh.dropSounds[randomIndex], transform.position);
        }
    }

    IEnumerator WarmUp() {
        warmUp = true;
        yield return new WaitForSeconds(2);
        warmUp = false;
    }


}
