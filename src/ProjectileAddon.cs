using UnityEngine;

public class ProjectileAddon : MonoBehaviour
{
    public int damage;
    public Rigidbody rb;
    
    /// <summary>
    /// Set on the first collision. Later collisions return at once, so the projectile sticks to the
    /// first thing it touches.
    /// </summary>
    private bool targetHit;
    
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        
        // Every projectile that starts locks and hides the cursor.
        Cursor.lockState = CursorLockMode.Locked; //Hides cursor in game
        Cursor.visible = false;
    }
    
    //--cancelling gravity and attaches it to colided object powered by object hit box tags  
    //Collision Enter is called once per object hit box.
    private void OnCollisionEnter(Collision collision) //this calls what ever object hits it.
    {
        //this bool says what happens to the above object queried by the collison enter.
        if(targetHit)
        {
            return; //exits the method
        }
        
        targetHit = true; //This bool is set because the else section will attach everything of that query to what ever query has been hit by the primary emitter
        
        // Being kinematic stops gravity and collision response, so the projectile stays where it
        // hit.
        rb.isKinematic = true; //--etc to get rid of gravity
        
        // Parenting makes the projectile follow the hit object from then on.
        transform.SetParent(collision.transform); //--- Attached everything to the hit object!! It can attach params to things via a substanciation type of funtion
    }
}
