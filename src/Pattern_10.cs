/*
 * Moves straight toward (-2.39, -5.23) at the shared pattern speed, facing 165 degrees.
 */
using UnityEngine;

public class Pattern_10 : MonoBehaviour {

    void Update() {

        transform.position = Vector3.MoveTowards(transform.position, new Vector3(-2.39f, -5.23f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
        transform.rotation = Quaternion.Euler(0, 0, 165);
	}
}
