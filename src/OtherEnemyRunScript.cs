/*
 * Moves the object along its local up axis at 1.5 units per second.
 */
using UnityEngine;

public class OtherEnemyRunScript : MonoBehaviour {

    float Enemy_Speed = 1.5f;
	
	void Update () {

        transform.Translate(0, Enemy_Speed * Time.deltaTime, 0);	
	}
}
