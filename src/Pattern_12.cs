/*
 * Moves along local up at a fixed 2.0 units per second.
 */
using UnityEngine;

public class Pattern_12 : MonoBehaviour {

    void Update() {

        transform.Translate(0, 2.0f * Time.deltaTime, 0);
	}
}
