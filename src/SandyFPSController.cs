using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// The player's controller. Moves the CharacterController along the player's facing at
    /// SaveScript.WalkSpeed, or SaveScript.RunSpeed while Left Shift is held, and looks around with
    /// the mouse.
    /// </summary>
    public class SandyFPSController : MonoBehaviour
    {
        [SerializeField]
        private Transform PlayerCamera;
        
        private CharacterController Controller;
        
        // Start is called before the first frame update
        void Start()
        {
            Controller = GetComponent<CharacterController>();
        }

        // Update is called once per frame
        void Update()
        {
            // Both speeds are 0 until SquidwardMovement sets them, so the player stands still.
            float speed = SaveScript.WalkSpeed;
            if(Input.GetKey(KeyCode.LeftShift))
            {
                speed = SaveScript.RunSpeed;
            }
            
            Vector3 move = transform.forward * Input.GetAxis("Vertical") + transform.right * Input.GetAxis("Horizontal");
            // Move does nothing while the CharacterController is off, as in cutscenes and wardrobes.
            Controller.Move(move * speed * Time.deltaTime);
            
            transform.Rotate(0f, Input.GetAxis("Mouse X"), 0f);
            PlayerCamera.Rotate(-Input.GetAxis("Mouse Y"), 0f, 0f);
        }
    }
}
