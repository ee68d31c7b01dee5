/*
 * Plays the blast or dragon sound when a trap-stock event calls in.
 */
using UnityEngine;

public class AudioManagerScript : MonoBehaviour
{
    public AudioSource BlastSound;
    public AudioSource DragonSound;

    public void BlastTrapStockAudio()
    {
        BlastSound.Play();
    }

    

    public void DragonTrapStockAudio()
    {
        DragonSound.Play();
    }
}
