using UnityEngine;

/// <summary>
/// Same grab and throw as Pickup, but every press, including the throw, needs the ray on a
/// Burger-tagged collider within pickUpDistance.
/// </summary>
public class PickupV2 : MonoBehaviour
{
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
    private AudioSource Whoosh;
    
    [SerializeField]
    private GameObject BurgerPickup;
    
    private AudioSource BurgerPickupSound;
    
    
    //------REF VAR START HERE--------------//
    private ObjectGrabbable objectGrabbable;
    private RaycastHit hit;
    private bool CanSeePickup;
    //------REF VAR END HERE--------------//
    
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
        //----Debugging Ray
        Debug.DrawRay(playerCameraTransform.position, playerCameraTransform.forward, Color.green);
        
        
        //----Fully working Raycast Script meaning it is triggered via the rayhit script
        //Triggers if raycast hits any objectlayer mask
        if(Physics.Raycast(playerCameraTransform.position, playerCameraTransform.forward, out hit, pickUpDistance, pickUpLayerMask))
            {
                //Double checks if that "hit" ray is a burger as corresponds to the pickup layer
                if(hit.collider.CompareTag("Burger"))
                {
                    //This if statemnet makes sure that once the e button is pushed and it retains a burger, then pick it up via object grab
                    if(Input.GetKeyDown(KeyCode.E))
                    {
                        // Null means nothing is held. It also stays null when the hit burger has
                        // no ObjectGrabbable.
                        if(objectGrabbable == null)
                        {
                            
                            if(hit.transform.TryGetComponent<ObjectGrabbable>(out objectGrabbable)) //NAriables changed one at a time to make it work.....
                            {
                                Debug.Log("Faking Burgir");
                                objectGrabbable.Grab(objectGrabPointTransform);
                                BurgerPickupSound.Play();
                            }
                        }
                        
                        else //throw that sucker
                        {
                            // Drop restores physics before the throw force is applied, then the
                            // reference is cleared so the next press grabs again.
                            objectGrabbable.Drop();
                            objectGrabbable = null;
                
                Whoosh.Play();
                        }
                    }
                }
            }
    }
}
