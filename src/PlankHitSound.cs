/*
 * Plays the attached AudioSource only when a collision's relative speed is above FallVelocity, so
 * gentle contacts make no sound.
 */
using UnityEngine;

public class PlankHitSound : MonoBehaviour
{
    [SerializeField]
    float FallVelocity = 1f;
    private AudioSource HitSound;

    void Start()
    {
        HitSound = this.gameObject.GetComponent<AudioSource>();
    }


    void OnCollisionEnter(Collision collision) {
        if(collision.relativeVelocity.magnitude > FallVelocity){
            HitSound.Play();
        }
    }
}
