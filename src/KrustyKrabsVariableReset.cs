using UnityEngine;
using UnityEngine.SceneManagement; //--- Allows me to use a Scene Manager script

/// <summary>
/// Clears the shared statics on scene start. Static fields keep their values across scene loads
/// within one play session.
/// </summary>
public class KrustyKrabsVariableReset : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        SaveScript.GunActive = false; //------Put all save scripts as false//
        SaveScript.FishCounter = 0;
        SaveScript.LadderActive = false;
        SaveScript.TimeToKillKrabsLine = false;
        
        SaveScript.SquidPosChange = false;
        SaveScript.WalkSpeed = 0f;
        SaveScript.RunSpeed = 0f;
        SaveScript.HasKey = false;
        SaveScript.KrabsDead = false;
    }
}
