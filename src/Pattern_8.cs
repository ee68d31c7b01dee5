/*
 * Traces a curling path through a fixed list of points at 2.2 units per second, independent of the
 * shared pattern speed. The object eases toward the direction of its current target instead of
 * snapping to it.
 */
using UnityEngine;

public class Pattern_8 : MonoBehaviour {

    int arrayCounter;

    Vector3[] path_Follow = { new Vector3( 0.31f,  4.440001f, 0),new Vector3(0.66f,  3.79f, 0),
        new Vector3(1.12f, 3.31f, 0), new Vector3(1.33f, 2.83f, 0), new Vector3(1.38f, 2.39f, 0),
        new Vector3(1.19f,1.94f,0),new Vector3(0.88f,1.58f , 0), new Vector3(0.44f, 1.36f, 0),
        new Vector3( 0.03f, 1.37f, 0), new Vector3(-0.43f, 1.48f , 0),new Vector3(-0.64f, 1.83f, 0),
        new Vector3(-0.66f, 2.24f,0),new Vector3( 0.9f, 1.58f , 0),new Vector3(0.95f, 1.13f, 0), 
        new Vector3(0.86f, 0.6900005f, 0), new Vector3(0.8f, 0.2700005f,  0),new Vector3(0.78f, -0.1899996f, 0),
        new Vector3(0.74f, -0.5899997f, 0),new Vector3(0.65f, -0.9899998f , 0),new Vector3(0.32f, -1.18f , 0),
        new Vector3(-0.11f, -1.24f,0),
        new Vector3(-0.48f, -1.22f,0), new Vector3(-0.86f, -0.9899998f, 0),
        new Vector3(-1.25f,-0.7499995f, 0), new Vector3(-1.21f,-0.3399997f,0), new Vector3(0.39f, -1.09f, 0),
        new Vector3(0.5f, -1.53f, 0),new Vector3(0.5f, -2f, 0), new Vector3(0.47f, -2.38f, 0),
        new Vector3(0.31f,  -2.78f,0), new Vector3(0.19f,-3.03f,0), new Vector3(-0.08f,-3.309999f, 0),new Vector3(-2.31f, -6.37f, 0)
    };

	void Update() {

        SpringCircles();	
	}

    void SpringCircles() {

        float distance = Vector3.Distance(path_Follow[arrayCounter], transform.position);

        // A fixed speed is used here, not speed_PatternRats.
        transform.position = Vector3.MoveTowards(transform.position, path_Follow[arrayCounter], 2.2f * Time.deltaTime);


        // Taken after the move, so it points from the new position to the current target.
        Vector3 directionOfPath = path_Follow[arrayCounter] - transform.position;

        // Degrees from the +X axis. A target straight below gives -90, one straight right gives 0.
        float angle = Mathf.Atan2(directionOfPath.y, directionOfPath.x) * Mathf.Rad2Deg;

        // AngleAxis about Z turns local +X toward the target, unlike the fixed Euler angles in the
        // other patterns.
        Quaternion qdir = Quaternion.AngleAxis(angle, Vector3.forward);


        // Eases the rotation. At 60 fps, t is about 0.037, so each frame closes about 3.7 percent
        // of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, qdir, Time.deltaTime * 2.2f);

        // A tight 0.1 radius advances to the next point.
        if (distance <= 0.1f){

            arrayCounter++;
        }
    }
}
