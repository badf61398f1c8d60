using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunOnOff : MonoBehaviour
{
    [SerializeField]
    private GameObject Gun;
    
    private Animator gunAnim;
    private bool loopBreaker;

    // Start is called before the first frame update
    void Start()
    {
        Gun.gameObject.SetActive(false);
        
        // Shooting stays disabled until GunActive is set by picking up the AK-47 in Crosshair.
        GetComponent<GunShootObject>().enabled = false;
        
        gunAnim = Gun.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // Nothing here clears GunActive; loopBreaker makes this branch run once.
        if(SaveScript.GunActive == true && loopBreaker == false)
        {
            Gun.gameObject.SetActive(true);
            GetComponent<GunShootObject>().enabled = true;
            gunAnim.SetTrigger("Equip");
            StartCoroutine(GunEquipWait());
            loopBreaker = true;
        }
        
    }
    
    IEnumerator GunEquipWait()
    {
        yield return new WaitForSeconds(0.5f);
        gunAnim.SetTrigger("Equip");
    }
}
