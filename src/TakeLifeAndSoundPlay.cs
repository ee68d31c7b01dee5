/*
 * When a tagged rat collides with this object, it plays an eating sound and calls TakeLife on the
 * linked LifeManagerPause. Both are skipped while InstantiateAll's Bonus_Stop flag is set.
 */
using UnityEngine;

public class TakeLifeAndSoundPlay : MonoBehaviour {

    public LifeManagerPause sc;
    public AudioSource ratEat_Cheese_Sound;

    void OnCollisionEnter2D(Collision2D col) {

        // While Bonus_Stop is true, no collision costs a life or plays a sound.
        if (InstantiateAll.instance.Bonus_Stop == false){

            // Read once per collision. The sound plays only when the value is exactly 1, the on
            // state written by MainMenuScene.Song.
            int valueOfSong = PlayerPrefs.GetInt("Song", 1);

            // The eight tag branches all do the same thing. Any other tag, such as the spawner's
            // other enemies, does nothing, so a new rat type needs its own branch here.
            if (col.gameObject.tag.Equals("BrownRats")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                // The life is taken whether or not the sound is muted.
                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("LightBrown")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("LightBlack")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("WhiteRat")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("RedRat")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("BlackRat")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("GiantRat")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();

            }
            else if (col.gameObject.tag.Equals("GiantRatTwo")) {

                if (valueOfSong == 1){

                    ratEat_Cheese_Sound.Play();
                }

                sc.TakeLife();
            }

        }
    }
}
