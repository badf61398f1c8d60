using UnityEngine;

/// <summary>
/// THIS SCRIPT IS OBSOLETE
/// </summary>

public class Pickup : MonoBehaviour
{
    /// <summary>
    /// E grabs the ObjectGrabbable under the ray, and the next E throws it. Any tag on
    /// pickUpLayerMask works here.
    /// </summary>
    [SerializeField]
    private Transform playerCameraTransform;
    
    [SerializeField]
    private Transform objectGrabPointTransform;
    
    [SerializeField]
    public float pickUpDistance = 4f;
    
    [SerializeField]
    private LayerMask pickUpLayerMask; //set the layer to what ever you want.
    
    [SerializeField]
    private GameObject Crosshair;
    
    [SerializeField]
    private GameObject ThrowSound;
    /// <summary>
    /// The sounds come from AudioSources on ThrowSound and BurgerPickup, fetched once in Start.
    /// </summary>
    private AudioSource Whoosh;
    
    [SerializeField]
    private GameObject BurgerPickup;
    
    private AudioSource BurgerPickupSound;
    
    //------REF VAR
    private ObjectGrabbable objectGrabbable; /*References the class object grabbable. It is comparibale to how this def gun = new Gun; would work in java. So basically def objectGrabbable = new ObjecGrabbable.
                                                I can now intract with the script shown..*/
    private RaycastHit hit; /* This reference valriable allows me to do stuff just like public RaycastHit hit. It is a fancy expensive way of doing it i guess

    But there is something too it allowing me to do raycast on single items.*/ 
    
    private bool CanSeePickup;
    //------REF VAR END
    
    
    
    
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start, and nothing in this class shows it again.
        this.Crosshair.SetActive(false);
        
        Whoosh = ThrowSound.GetComponent<AudioSource>();
        BurgerPickupSound = BurgerPickup.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Draws a one-unit ray, visible only in the Scene view.
        Debug.DrawRay(playerCameraTransform.position, playerCameraTransform.forward, Color.red); //This will make a visual ray line shoot out to help me visulise where the ray is pointing relative to the playercam.
        
        //If statement checks the key down of E in real time to trigger the "if right thing".
        if(Input.GetKeyDown(KeyCode.E))
        {
            /*If statement that checks if the reference variable objectgrabbable does not have an object grabbble inside it. 
            Basically saying if you reference variable objectGrabbable is = to equals null then we can continue the below code if statement.*/
            if(objectGrabbable == null) 
            {
                
                
                //The reference variable hit basically asnwers the below if statement 
                if(Physics.Raycast(playerCameraTransform.position, playerCameraTransform.forward, out hit, pickUpDistance, pickUpLayerMask))
                {
                    //debigging ray visual
                    Debug.DrawRay(playerCameraTransform.position, playerCameraTransform.forward * 10, Color.green);
                    
                    //this if statememnt says if you have a burger then it will grab it!
                    if(hit.transform.TryGetComponent<ObjectGrabbable>(out objectGrabbable)) //NAriables changed one at a time to make it work.....
                    {
                        Debug.Log("Faking Burgir");
                        // TryGetComponent leaves objectGrabbable null when the hit has no
                        // ObjectGrabbable, so the next press tries again.
                        objectGrabbable.Grab(objectGrabPointTransform);
                        BurgerPickupSound.Play();
                    }   
                        
                    
                }
            }
            
            else //else this object is dropped
            {
                // The throw needs no raycast: a held object is dropped wherever the player is
                // looking.
                objectGrabbable.Drop();
                // Clearing the reference is what lets the next E press pick something up.
                objectGrabbable = null;
                
                Whoosh.Play();
            }  
         }
    }
}
