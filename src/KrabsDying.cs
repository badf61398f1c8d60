/*
 * When a Burger-tagged collider enters, fires the "Shot" trigger on MrKrabs' Animator and records
 * his death in shared static flags.
 */
using UnityEngine;

public class KrabsDying : MonoBehaviour
{

    [SerializeField]GameObject MrKrabs;
    Animator KrabsAnim;

    private void Start()
    {
        KrabsAnim = MrKrabs.GetComponent<Animator>();
        // Static fields outlive a scene load, so the flag is reset here to start each run with
        // Krabs alive.
        SaveScript.KrabsDead = false;
    }







    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Burger")
        {
            KrabsAnim.SetTrigger("Shot");
            Debug.Log("Krabs Scream Sound");
            Crosshair.KrabsUncovered = false;
            SaveScript.KrabsDead = true;

        }
    }





}
