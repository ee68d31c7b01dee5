/*
 * Walks three waypoints in order: (0, 2.8), then right to (1.49, 2.8), then down toward (0, -8),
 * turning at each.
 */
using UnityEngine;

public class Pattern_5 : MonoBehaviour {

    int index_goRightDown;
    Vector3[] goRightDown = { new Vector3(0, 2.8f, 0), new Vector3(1.49f, 2.8f, 0), new Vector3(0, -8, 0) };

    void Update () {

        float distance_goRightDown = Vector3.Distance(goRightDown[index_goRightDown], transform.position);

        transform.position = Vector3.MoveTowards(transform.position, goRightDown[index_goRightDown], InstantiateAll.instance.speed_PatternRats * Time.deltaTime);


        // Distance is measured before this frame's move. Within 0.2 the index advances, and the
        // new rotation applies on the same frame.
        if (distance_goRightDown <= 0.2f){

            index_goRightDown++;
        }

        if (index_goRightDown == 1){

            transform.rotation = Quaternion.Euler(0, 0, 269);

        }
        else if (index_goRightDown == 2){

            transform.rotation = Quaternion.Euler(0, 0, 170);

        }
    }
}
