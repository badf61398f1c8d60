/*
 * Holds the attached AudioSource disabled until a Burger-tagged collider enters, then enables it
 * and adds one to SaveScript.FishCounter.
 */
using UnityEngine;

public class SoundFishH1 : MonoBehaviour
{


    [SerializeField]AudioSource SoundScream;

    private void Start()
    {
        GetComponent<AudioSource>().enabled = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Burger")
        {
            Debug.Log("Scream Sound");
            GetComponent<AudioSource>().enabled = true;
            // Repeated Burger contacts increment the counter again each time.
            SaveScript.FishCounter += 1;
        }
    }





}
