using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunAnimController : MonoBehaviour
{
    private Animator gunAnim;
    
    public GameObject MuzzleFlash;
    
    private AudioSource gunShot;
    
    private bool CanShoot;
    
    // Start is called before the first frame update
    void Start()
    {
        gunAnim = GetComponent<Animator>();
        gunShot = GetComponent<AudioSource>();
        
        CanShoot = true;
        MuzzleFlash.SetActive(false);
        
    }

    
    void Update()
    {
        // GetMouseButton is true on every frame the button is held. Holding it fires again each
        // time CanShoot returns, at most once every 0.9 s.
        if(Input.GetMouseButton(0) && (CanShoot == true)) //----"Fire1" took me agesssss to find out why I could only get it to shoot once. Appraentlty ;;; a mouse click isnt a GetButtonDown
        {
            gunAnim.SetTrigger("Shoot");
            MuzzleFlash.SetActive(true);
            StartCoroutine(MuzzleWait());
            gunShot.Play();
            CanShoot = false;
            
            // The flash is hidden after 0.05 s, and firing reopens after 0.9 s.
            StartCoroutine(GunShotWait());
        }
    }
    IEnumerator MuzzleWait()
    {
        yield return new WaitForSeconds(0.05f);
        MuzzleFlash.SetActive(false);
    }
    
    IEnumerator GunShotWait()
    {
        yield return new WaitForSeconds(0.9f);
        CanShoot = true;
        gunAnim.SetTrigger("Shoot");
        
    }
}
