/*
 * Moves straight toward (-2.38, -6) at the shared pattern speed, facing 160 degrees.
 */
using UnityEngine;

public class Pattern_1 : MonoBehaviour {

    void Update () {

        transform.position = Vector3.MoveTowards(transform.position, new Vector3(-2.38f, -6f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
        transform.rotation = Quaternion.Euler(0, 0, 160);
    }
}
