/*
 * Follows two legs: first to (-2.21, 0.29) facing 150 degrees, then to (2.36, -5.49) facing 210.
 */
using UnityEngine;

public class Pattern_3 : MonoBehaviour {

    void Update () {

        // Once within 0.5 of the first waypoint, the rotation becomes 210. That rotation test
        // keeps it on the second leg even as it moves away again.
        if (Vector3.Distance(transform.position, new Vector3(-2.21f, 0.29f, 0)) >= 0.5f && transform.rotation != Quaternion.Euler(0, 0, 210)){

            transform.position = Vector3.MoveTowards(transform.position, new Vector3(-2.21f, 0.29f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
            transform.rotation = Quaternion.Euler(0, 0, 150);

        }
        else{

            transform.position = Vector3.MoveTowards(transform.position, new Vector3(2.36f, -5.49f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
            transform.rotation = Quaternion.Euler(0, 0, 210);
        }
    }
}
