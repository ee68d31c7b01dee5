/*
 * Counts a rat once when it enters a trigger tagged TrapStock1, adding to InstantiateAll's Score
 * and Count_Rat, and loops an optional sprite animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ScoreCount: MonoBehaviour {

    /// <summary>
    /// Stays true after the first hit, so re-entering triggers never counts the same rat twice.
    /// </summary>
    bool oneTime;

    public SpriteRenderer ScoreImage;
    public Sprite[] score_Sprites;

    void Start() {

        if (ScoreImage != null){

            StartCoroutine(ScoreAnimation());
        }
    }

  
    void OnTriggerEnter2D(Collider2D col) {

        if (col.gameObject.tag.Equals("TrapStock1") && !oneTime) {

            InstantiateAll.instance.Score++;
            InstantiateAll.instance.Count_Rat++;

            oneTime = true;
        }
    }

    /// <summary>
    /// Shows each sprite for 0.08 seconds and wraps to 0 after the last one. It runs until the
    /// coroutine is stopped with its object.
    /// </summary>
    IEnumerator ScoreAnimation() {

        int s = 0;

        while (true) {

            ScoreImage.sprite = score_Sprites[s];
            yield return new WaitForSeconds(0.08f);

            s++;

            if (s == score_Sprites.Length){

                s = 0;
            }
        }
    }
}
