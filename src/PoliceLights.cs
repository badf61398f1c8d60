using UnityEngine;

public class PoliceLights : MonoBehaviour
{
    /// <summary>
    /// Degrees per frame, not per second. At 60 fps a Speed of 1 gives 60 degrees a second.
    /// </summary>
    [SerializeField]
    private float Speed = 1; //Serailize field allows me to edit in the unity engine under ean object
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //--rotating object script Since the police light is just a sphere
        gameObject.transform.Rotate(0f, Speed, 0f, Space.World);
    }
}
