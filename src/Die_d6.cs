/*
 * Six-sided die that supplies the local face direction for each side and plays its collision
 * sound.
 */
using UnityEngine;
using Assets.Scripts.sounds;



public class Die_d6 : Die
{

    protected override Vector3 HitVector(int side)
    {

        // Opposite sides lie on the same axis and sum to 7; the zero default ends the side loop in
        // GetValue.
        switch (side)
        {

            case 1: return new Vector3(0.0f, 0.0f, 1.0f);
            case 2: return new Vector3(0.0f, -1.0f, 0.0f);
            case 3: return new Vector3(-1.0f, 0.0f, 0.0f);
            case 4: return new Vector3(1.0f, 0.0f, 0.0f);
            case 5: return new Vector3(0.0f, 1.0f, 0.0f);
            case 6: return new Vector3(0.0f, 0.0f, -1.0f);
            default: return Vector3.zero;

        }

    }



    void OnCollisionEnter(Collision collision)
    {
        if(!SoundManager.isSoundEnabled()){
            return;
        }

        AudioSource audioSource = GetComponent<AudioSource>();
        // Rewinds the clip so each collision restarts it from the beginning.
        audioSource.time = 0;
        audioSource.Play();
    }

}
