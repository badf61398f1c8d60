/*
 * Holds the shared walk and run speeds at zero from start until SaveScript.SquidPosChange becomes
 * true, then sets them to 5 and 8 each frame.
 */
using UnityEngine;

public class SquidwardMovement : MonoBehaviour
{
    private void Start()
    {
        SaveScript.WalkSpeed = 0f;
        SaveScript.RunSpeed = 0f;
    }

    private void Update()
    {
        if (SaveScript.SquidPosChange == true)
        {
            SaveScript.WalkSpeed = 5f;
            SaveScript.RunSpeed = 8f;
        }
    }








}
