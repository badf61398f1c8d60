/*
 * Holds game progress as static fields that the other scripts read and write directly, so every
 * script sees the same values without needing a reference to a SaveScript instance. Because the
 * fields belong to the class rather than an object, they keep their values when a scene reloads
 * until some Start method resets them. Crosshair, GunOnOff, LadderActivator and Police1 use these
 * flags to pass state between each other.
 */
using UnityEngine;
using TMPro;

public class SaveScript : MonoBehaviour
{
    public static bool GunActive;
    /// <summary>
    /// LadderActivator and Police1 each act once, when this equals exactly 9.
    /// </summary>
    public static int FishCounter;
    
    public static bool LadderActive;
    
    public static bool TimeToKillKrabsLine;
    
    public static bool SquidPosChange;
    
    public static float WalkSpeed;
    public static float RunSpeed;
    
    public static bool HasKey;
    
    /// <summary>
    /// Crosshair opens the office exit door only while this is true; otherwise it plays the locked
    /// animation and sound.
    /// </summary>
    public static bool KrabsDead;
    public static bool KrabsCanBeKilled;
    
    public static bool WinDoorIsLocked;
    
    public static bool HasCrowbar;
    
    public static bool PowerBoxLocked;
    
    public static bool LeverDown;
    
    public static bool PatrickConvoCutsceneHasPlayed;
    public static bool PatrickHasLeft;

    public static bool ActivatesCrowbar;
    
    public static bool SandyUsedLadder;
    
    public static bool CutsceneIsPlaying;
    
    public static bool MachineObjectsActive;

    public static bool IsHoldingObject;
    
    public static bool HoldingWrench;
    
    public static bool HoldingBucket;
    
    public static bool FilledBucket;
    
    public static bool WaterIsSpilled;
    
    public static bool UsedWrench;
    
    public static bool DespawnSquidward;
    
    public static bool MoveSquidwardToSecondFloor;
    
    public static bool PlayerDied;
    
    public static int qualityIndexGlobal;
    
    
    
    // Start is called before the first frame update
    void Start()
    {
        // Start resets only the fields from WinDoorIsLocked onward. Earlier flags such as
        // GunActive, FishCounter and HasKey are cleared by KrustyKrabsVariableReset.Start instead.
        WinDoorIsLocked = true;
        
        HasCrowbar = false;
        
        PowerBoxLocked = true;
        
        LeverDown = false;
        
        PatrickConvoCutsceneHasPlayed = false;
        
        PatrickHasLeft = false;
        
        ActivatesCrowbar = false;
        
        SandyUsedLadder = false;
        
        CutsceneIsPlaying = false;
        
        MachineObjectsActive = false; //This is for when the player interacts with the corkscrew pull handle
        
        IsHoldingObject = false;
        
        HoldingWrench = false;
        
        HoldingBucket = false;
        
        FilledBucket = false;
        
        WaterIsSpilled = false;
        
        UsedWrench = false;
        
        DespawnSquidward = false;
        
        MoveSquidwardToSecondFloor = false;
        
        PlayerDied = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        
        
    }
}
