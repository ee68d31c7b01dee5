/*
 * Moves along local up at a slow fixed 0.4 units per second.
 */
using UnityEngine;

public class TurtlerunScript : MonoBehaviour {

    void Update () {

        transform.Translate(0, 0.4f * Time.deltaTime, 0);
    }
}
