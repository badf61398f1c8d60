/*
 * Each frame, reads shared SaveScript flags to switch the player between play and cutscene states
 * and to warp the Squidward AI agent to fixed positions. While a cutscene plays, it hides the
 * held-item renderers and the flashlight, disables the CharacterController and holds the agent at
 * one spot. When the cutscene ends, it restores these once and warps the agent to its play
 * position.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlayerCutsceneOnOff : MonoBehaviour
{
    [SerializeField]
    private GameObject Player;
    [SerializeField]
    private GameObject SquidwardAI;
    private bool loopBreak;
    private bool loopBreak2;

    [SerializeField]
    private MeshRenderer SandyRightArm;
    [SerializeField]
    private MeshRenderer SandyLefttArm;
    [SerializeField]
    private MeshRenderer Crowbar;
    [SerializeField]
    private MeshRenderer Flashlight;
    [SerializeField]
    private GameObject FlashlightLIGHT;
    [SerializeField]
    private MeshRenderer WrenchArm;

    void Start()
    {
        SquidwardAI.SetActive(true);
        loopBreak = false;
        loopBreak2 = false;
    }

    void Update()
    {
        if(SaveScript.CutsceneIsPlaying == true)
        {
            SquidwardAI.GetComponent<NavMeshAgent>().Warp(new Vector3(292.44f, 0.7562394f, 868.2f));
            SandyRightArm.enabled = false;
            SandyLefttArm.enabled = false;
            Crowbar.enabled = false;
            WrenchArm.enabled = false;
            Flashlight.enabled = false;
            FlashlightLIGHT.SetActive(false);
            Player.GetComponent<CharacterController>().enabled = false;
            // Clearing loopBreak here makes the restore branch run once after each cutscene ends.
            loopBreak = false;
        }
        else if(SaveScript.CutsceneIsPlaying == false && loopBreak == false)
        {
            SquidwardAI.GetComponent<NavMeshAgent>().Warp(new Vector3(309.28f, 0.7562394f, 838.41f));
            Player.GetComponent<CharacterController>().enabled = true;
            SandyRightArm.enabled = true;
            SandyLefttArm.enabled = true;
            Crowbar.enabled = true;
            Flashlight.enabled = true;
            FlashlightLIGHT.SetActive(true);
            loopBreak = true;
            WrenchArm.enabled = true;
        }
        // This runs after the restore branch in the same frame, so DespawnSquidward overrides the
        // warp back to the play position.
        if(SaveScript.DespawnSquidward == true){
            SquidwardAI.GetComponent<NavMeshAgent>().Warp(new Vector3(292.44f, 0.7562394f, 868.2f));
        }
        // The second-floor warp happens only once, and DespawnSquidward or a later cutscene can
        // still move the agent away.
        if(SaveScript.MoveSquidwardToSecondFloor == true && loopBreak2 == false){
            loopBreak2 = true;
            SquidwardAI.GetComponent<NavMeshAgent>().Warp(new Vector3(396.7f, 0.7562394f, 856.36f));
        }
    }
}
