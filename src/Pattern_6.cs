/*
 * Mirror of Pattern_5: to (0, 2.8), left to (-1.49, 2.8), then down toward (0, -8).
 */
using UnityEngine;

public class Pattern_6 : MonoBehaviour {

    int index_goLeftDown;
    Vector3[] goLeftDown = { new Vector3(0, 2.8f, 0), new Vector3(-1.49f, 2.8f, 0), new Vector3(0, -8, 0) };

    void Update () {

        float distance_goLeftDown = Vector3.Distance(goLeftDown[index_goLeftDown], transform.position);

        transform.position = Vector3.MoveTowards(transform.position, goLeftDown[index_goLeftDown], InstantiateAll.instance.speed_PatternRats * Time.deltaTime);

        // A 0.2 arrival radius advances to the next waypoint, and the rotation below switches on
        // that same frame.
        if (distance_goLeftDown <= 0.2f){

            index_goLeftDown++;
        }


        if (index_goLeftDown == 1){

            transform.rotation = Quaternion.Euler(0, 0, 92);

        }
        else if (index_goLeftDown == 2){

            transform.rotation = Quaternion.Euler(0, 0, 190);

        }
    }
}
