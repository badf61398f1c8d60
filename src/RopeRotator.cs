using UnityEngine;

public class RopeRotator : MonoBehaviour {
    public Transform target;
    public float turnSpeed = 0.01f; //The speed that this object turns at
    private Quaternion rotGoal; //The rotation this object should face
    private Vector3 direction; //The direction towards the look target
                               //target. This will be converted to a quaternion and stored in rotGoal

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // If the target sits at this position, direction is zero and LookRotation has no usable
        // forward.
        direction = (target.position - transform.position).normalized;

        //Calculate what the direction towards the lookAtTarget is, and turn that direction into a Quaternion
        // that represents that direction
        rotGoal = Quaternion.LookRotation(direction);
        //Store the result in rotGoal

        gameObject.transform.rotation = Quaternion.Slerp(transform.rotation, rotGoal, turnSpeed);
        //Over time, make this object's rotation face the direction it needs to be facing
    }
}
