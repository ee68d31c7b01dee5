/*
 * Moves along local up at a fixed 2.5 units per second.
 */
using UnityEngine;

public class Pattern_11 : MonoBehaviour {

    void Update () {
		
        transform.Translate(0, 2.5f * Time.deltaTime, 0);
	}
}
