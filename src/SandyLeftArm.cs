using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Networking;


public class SandyLeftArm : MonoBehaviour
{
    public Transform target;
    public float turnSpeed = 0.01f;

    private Quaternion rotGoal;
    private Vector3 direction;
    private Vector3 vectOffset;
    private GameObject goFollow;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        direction = (target.position - transform.position).normalized;
        rotGoal = Quaternion.LookRotation(direction);

        gameObject.transform.rotation = Quaternion.Slerp(transform.rotation, rotGoal, turnSpeed);
    }
}
