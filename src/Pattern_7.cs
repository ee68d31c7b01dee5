/*
 * Zig-zags down the screen through nine waypoints, sweeping right and left between x 0 and 1.76,
 * then runs straight down to y -6.
 */
using UnityEngine;

public class Pattern_7 : MonoBehaviour {

    int index;

    Vector3[] Crank = {new Vector3(0, 2.9f, 0), new Vector3(1.76f, 2.9f, 0),
        new Vector3(1.76f,1.57f,0), new Vector3(0,1.57f,0), new Vector3(0, 0.5f, 0),
        new Vector3(1.76f,0.5f, 0), new Vector3(1.76f,-0.78f, 0), new Vector3(0f,-0.78f, 0),new Vector3(0f,-6f, 0)};


    void Update() {

        CrankShaftPattern();
    }

    void CrankShaftPattern() {

        float distance = Vector3.Distance(Crank[index], transform.position);

        transform.position = Vector3.MoveTowards(transform.position, Crank[index], InstantiateAll.instance.speed_PatternRats * Time.deltaTime);

        // Strictly under 0.2, measured before this frame's move.
        if (distance < 0.2f){

            index++;
        }

        // Rotation follows the leg's direction: 270 for rightward legs (targets 1 and 5), 180 for
        // downward legs (2, 4, 6, 8) and 90 for leftward legs (3, 7). Index 0 keeps the spawn
        // rotation.
        if (index == 1 || index == 5) {

            transform.rotation = Quaternion.Euler(0, 0, 270);

        }
        else if (index == 2 || index == 4 || index == 6 || index == 8){

            transform.rotation = Quaternion.Euler(0, 0, 180);

        }
        else if (index == 3 || index == 7){

            transform.rotation = Quaternion.Euler(0, 0, 90);

        }
    }
}
