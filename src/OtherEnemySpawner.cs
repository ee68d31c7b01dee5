/*
 * Spawns enemies from the top edge at y 5 while the tutorial gate in InstantiateAll is set. A
 * random enemy comes every 5 seconds and a turtle every 80 seconds, each with its own mover added.
 */
using UnityEngine;

public class OtherEnemySpawner : MonoBehaviour {

    public GameObject[] OtherEnemy;

    GameObject cloneEnemy;
    int enemyIndex;

    float turtle_Timer;
    float All_Timer;

    bool isOtherEnemyRun = true;
    bool isTurtleRun = true;
	
	// Update is called once per frame
    void Update() {

        // Both timers advance only while Stop_ForTutorial is true, so waiting in the tutorial adds
        // no time.
        if (InstantiateAll.instance.Stop_ForTutorial && isOtherEnemyRun){

            All_Timer += Time.deltaTime;
            float posX_Left = Random.Range(-1.68f, 1.68f);

            // The integer Random.Range excludes the upper bound, so indices 0–5 are chosen at
            // random and element 6 is left for the turtle.
            enemyIndex = Random.Range(0, 6);

            // After 5 accumulated seconds one enemy spawns and the timer restarts from 0.
            if (All_Timer > 5.0f){

                cloneEnemy = InstantiateEnemy(new Vector3(posX_Left, 5.0f, 0f), enemyIndex);

                cloneEnemy.AddComponent<OtherEnemyRunScript>();

                All_Timer = 0;
            }
        }


        if (InstantiateAll.instance.Stop_ForTutorial && isTurtleRun){

            SpawnTurtleEnemy();

        }
    }



    //***************************************** Methods ****************************************//

    void SpawnTurtleEnemy() {

        turtle_Timer += Time.deltaTime;
        float posX_Left_Turtle = Random.Range(-1.46f, 1.53f);


        // After 80 accumulated seconds one turtle spawns, using array element 6.
        if (turtle_Timer > 80f){

            cloneEnemy = InstantiateEnemy(new Vector3(posX_Left_Turtle, 5.0f, 0f), 6);

            cloneEnemy.AddComponent<TurtlerunScript>();

            turtle_Timer = 0;
        }
    }


    GameObject InstantiateEnemy(Vector3 pos, int index) {

        // The 180 degree Z rotation points local up downward, so the movers' positive Y
        // translation carries the spawns down the screen.
        return Instantiate(OtherEnemy[index], pos, Quaternion.Euler(0f, 0f, 180f));
    }
}
