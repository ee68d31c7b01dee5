using UnityEngine;

public class GiantRat : MonoBehaviour
{
    //Variabila pentru numara cate damage-uri a primit Boss-ul
    private int counter = 0;

    private void Update()
    {
        // Spawns are rotated 180° about z, so local up moves the boss down the screen.
        transform.Translate(0, 0.8f * Time.deltaTime, 0);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Each trap that touches the boss is one hit.
        if (col.gameObject.tag.Equals("TrapStock1"))
        {
            Counter();
        }
    }

    public void Counter()
    {
        counter++;
        // The 25th hit adds 100 points.
        if (counter == 25)
        {
            InstantiateAll.instance.Score += 100;

            Destroy(gameObject, 0.2f);
        }
    }

}
