/*
 * Mirror of Pattern_3: first to (2.38, 0.29) facing 210 degrees, then to (-2.37, -5.54) facing
 * 150.
 */
using UnityEngine;

public class Pattern_4 : MonoBehaviour {

	void Update() {

        // Reaching 150 degrees ends the first leg for good, because the rotation test fails on
        // every later frame.
        if (Vector3.Distance(transform.position, new Vector3(2.38f, 0.29f, 0)) >= 0.5f && transform.rotation != Quaternion.Euler(0, 0, 150)){

            transform.position = Vector3.MoveTowards(transform.position, new Vector3(2.38f, 0.29f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
            transform.rotation = Quaternion.Euler(0, 0, 210);

        }
        else{

            transform.position = Vector3.MoveTowards(transform.position, new Vector3(-2.37f, -5.54f, 0), InstantiateAll.instance.speed_PatternRats * Time.deltaTime);
            transform.rotation = Quaternion.Euler(0, 0, 150);
        }
    }
}
