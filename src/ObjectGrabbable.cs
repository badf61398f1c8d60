using UnityEngine;

/// <summary>
/// A physics object that can be held at a grab point and thrown. It needs a Rigidbody and a
/// SphereCollider on the same object.
/// </summary>
public class ObjectGrabbable : MonoBehaviour
{
    [SerializeField]
    public float throwForce = 10f; //This allows me to change it in the script as well as unity teblt incase i wanted to ocnstanbt parse the vaviable usnig objectGrabbable.throwForce
    
    [SerializeField]
    private Transform playerCameraTransform;
    
    private Rigidbody objectRigidbody;
    
    //--This creates a grabpoint in the hand that objects can be grabbed from
    private Transform objectGrabPointTransform; /*This is circling back to setting a transform from the pickup script.
    Basically it is a variable that needs to be referenced in pickup script, 
    and is sent to here to amke the start hold the item beside the player instead of demolishing it*/
    
    private Collider objectColider;
    
    private void Awake()
    {
        objectRigidbody = GetComponent<Rigidbody>();
        // Only a SphereCollider is looked up here. Other collider types are not found.
        objectColider = GetComponent<SphereCollider>();
    }
    
    /// <summary>
    /// While held, the object has no gravity, is kinematic and its collider is a trigger. It
    /// neither falls nor pushes against things while following the grab point.
    /// </summary>
    public void Grab(Transform objectGrabPointTransform)
    {
        this.objectGrabPointTransform = objectGrabPointTransform;
        objectRigidbody.useGravity = false; //SoyRigidbody.useGravity is a bool as it is true or false statement allowing me to move objects with use of gravitty and without.
        objectRigidbody.isKinematic = true; //Here by saying it is "KINEMATIC" it means that yes it isnt affected by gravity and will stay after being moved, and some sewm to not be affected by colidesion either.
        //Usinbg objectColider.isTrigger = true;, (a bool) ensures that the item doesnt wiggle and become a glitchy piece of sheat when you carry it. 
        objectColider.isTrigger = true;
    }
    
    /// <summary>
    /// Reverses all three Grab settings before the throw, since AddForce has no effect on a
    /// kinematic body.
    /// </summary>
    public void Drop()
    {
        objectGrabPointTransform = null;
        objectRigidbody.useGravity = true; //kinemativ and his mother gravity back together again.
        objectRigidbody.isKinematic = false;
        objectColider.isTrigger = false;
        
        
        // Impulse, since a force applied once lasts only one physics step. With throwForce 10 and
        // mass 1, the object leaves at 10 m/s.
        objectRigidbody.AddForce(playerCameraTransform.forward * throwForce, ForceMode.Impulse);
    }
    
    private void FixedUpdate()
    {
        /*Fixed updateloop: The idea of this loop is that all physics and bs will run at a constant rate every 0.02 seconds = 50fps aka fixed, it always happpens no matter what.
        The idea here is to say if we are holding an ojbect via the grabpoint transform then move to it */
        
        if(objectGrabPointTransform != null) //Read this as: if object grabpointTransform is NOT = to null
        {
            // Inside FixedUpdate, deltaTime is the fixed step (0.02 by default), so t = 0.2. Each
            // step closes 20% of the gap: 1 m becomes 0.8 m, then 0.64 m.
            float lerpSpeed = 10f; 
            
            /*LERPS smoothes out motion of this scirpt allowign me to not make it vibrote when it collies with things. Baiscally it morphs the object btween to points instead of allowing it to 
            jitter at thin corners or other collison issues */
            Vector3 newPosition = Vector3.Lerp(transform.position, objectGrabPointTransform.position, Time.deltaTime * lerpSpeed);
            
            /*MovePosition is used as is a phsyics based apporach to moving objects as a result of Update loops conflicting with fixed or something, this is less resource intensive and allows the 
            gun object to move toward  the end point transform*/
            objectRigidbody.MovePosition(newPosition);
        }
    }
}
