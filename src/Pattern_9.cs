/*
 * Moves straight toward (2.21, -5.2) at the shared pattern speed, facing 195 degrees.
 */
using UnityEngine;

public class Pattern_9 : MonoBehaviour {

	void Update () {

        transform.position = Vector3.MoveTowards(transform.position, new Vector3(2.21f, -5.2f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
        transform.rotation = Quaternion.Euler(0, 0, 195);
    }
}
