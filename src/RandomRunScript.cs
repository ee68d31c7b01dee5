/*
 * Moves along local up at InstantiateAll's shared random-rat speed.
 */
using UnityEngine;

public class RandomRunScript : MonoBehaviour {

	void Update () {

        transform.Translate(0, InstantiateAll.instance.speed_RandomRats * Time.deltaTime, 0);
	}
}
