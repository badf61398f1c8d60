using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires the projectile from the attack point along the camera while the left button is held, at
/// most once every 0.9 s. GunOnOff keeps it disabled until the AK-47 is picked up.
/// </summary>
public class GunShootObject : MonoBehaviour
{
    [SerializeField]
    private Transform Cam;
    [SerializeField]
    private Transform AttackPoint;
    [SerializeField]
    private GameObject Projectile;
    [SerializeField]
    private float ThrowForce = 30f;
    
    private bool CanShoot;
    
    // Start is called before the first frame update
    void Start()
    {
        CanShoot = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Read the same way as GunAnimController, so the shot and its animation line up.
        if(Input.GetMouseButton(0) && (CanShoot == true))
        {
            GameObject projectile = Instantiate(Projectile, AttackPoint.position, Cam.rotation);
            Rigidbody projectileRb = projectile.GetComponent<Rigidbody>();
            projectileRb.AddForce(Cam.forward * ThrowForce, ForceMode.Impulse);
            Debug.Log("Projectile fired");
            CanShoot = false;
            
            StartCoroutine(WaitToShoot());
        }
    }
    
    IEnumerator WaitToShoot()
    {
        yield return new WaitForSeconds(0.9f);
        CanShoot = true;
    }
}
