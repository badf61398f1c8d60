/*
 * Runs a one-time scripted sequence around a two-sided machine. When the Player-tagged collider
 * first enters the trigger, the cutscene object is shown, and 44 seconds later WaitForCutscene
 * starts both gear banks, the lights, the sounds and the wrench and bucket glow, then puts the
 * player at a fixed spot. Update then watches two static SaveScript flags. Each flag, once true,
 * breaks one side of the machine through its own coroutine and sets a matching broken flag. When
 * both sides are broken, the Spongebob animator gets Hanging and WaitToEndGame shows the ending
 * cutscene 7 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TortureCutsceneTrigger : MonoBehaviour
{
    [SerializeField] private GameObject TortureCutscene;

    [SerializeField] private GameObject Player;
    /// <summary>
    /// Set on the first qualifying trigger entry and never cleared, so the cutscene runs at most
    /// once for the lifetime of this component.
    /// </summary>
    private bool hasPlayed;

    [SerializeField] private GameObject Spongebob;
    private Animator SpongebobAnim;

    [SerializeField] private GameObject GreenLightR;
    [SerializeField] private GameObject GreenLightL;

    [SerializeField] private GameObject RedLightR;
    [SerializeField] private GameObject RedLightL;

    [SerializeField] private AudioSource GearSoundR;
    [SerializeField] private AudioSource GearSoundL;

    [SerializeField] private AudioSource SpongebobScream;

    /// <summary>
    /// Gear1 to Gear9 form the bank that WaitForWrenchJam stops, together with GearSoundR and the
    /// right lights. Gear11 to Gear99 form the bank that WaitForExplosion stops, which goes with
    /// GearSoundL and the left lights.
    /// </summary>
    [SerializeField] private GameObject Gear1;
    [SerializeField] private GameObject Gear2;
    [SerializeField] private GameObject Gear3;
    [SerializeField] private GameObject Gear4;
    [SerializeField] private GameObject Gear5;
    [SerializeField] private GameObject Gear6;
    [SerializeField] private GameObject Gear7;
    [SerializeField] private GameObject Gear8;
    [SerializeField] private GameObject Gear9;
    private Animator Gear1Anim;
    private Animator Gear2Anim;
    private Animator Gear3Anim;
    private Animator Gear4Anim;
    private Animator Gear5Anim;
    private Animator Gear6Anim;
    private Animator Gear7Anim;
    private Animator Gear8Anim;
    private Animator Gear9Anim;
    [SerializeField] private GameObject Gear11;
    [SerializeField] private GameObject Gear22;
    [SerializeField] private GameObject Gear33;
    [SerializeField] private GameObject Gear44;
    [SerializeField] private GameObject Gear55;
    [SerializeField] private GameObject Gear66;
    [SerializeField] private GameObject Gear77;
    [SerializeField] private GameObject Gear88;
    [SerializeField] private GameObject Gear99;
    private Animator Gear11Anim;
    private Animator Gear22Anim;
    private Animator Gear33Anim;
    private Animator Gear44Anim;
    private Animator Gear55Anim;
    private Animator Gear66Anim;
    private Animator Gear77Anim;
    private Animator Gear88Anim;
    private Animator Gear99Anim;

    [SerializeField] private Animator Wrench;
    [SerializeField] private Animator Bucket;

    [SerializeField] private GameObject BigExplosionL;
    [SerializeField] private GameObject BigExplosionR;

    /// <summary>
    /// One-shot guards for the three Update branches. Each is set when its branch runs, so a
    /// SaveScript flag that stays true does not restart the coroutines, sounds and effects every
    /// frame.
    /// </summary>
    private bool loopBreaker;
    private bool loopBreaker2;
    private bool loopBreaker3;

    [SerializeField] private AudioSource ExplosionSound;
    [SerializeField] private AudioSource ExplosionSoundR;
    [SerializeField] private AudioSource WaterSound;

    [SerializeField] private GameObject MediumFlames;
    [SerializeField] private GameObject MediumFlamesR;
    [SerializeField] private AudioSource FireSound;
    [SerializeField] private AudioSource FireSoundR;

    /// <summary>
    /// Set by the water and wrench branches of Update. The third branch waits until both are true,
    /// in whichever order they arrive.
    /// </summary>
    private bool MachineRbroken;
    private bool MachineLbroken;

    [SerializeField] private GameObject EndingCutscene;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden until the player enters the trigger. The red lights start on, and the green
        // lights, explosions and flames start off.
        TortureCutscene.SetActive(false); 
        hasPlayed = false;
        

        // Caches each Animator once for Update and the coroutines to call SetTrigger on. A
        // referenced object with no Animator leaves a null here, which only shows up later when a
        // trigger is set.
        SpongebobAnim = Spongebob.GetComponent<Animator>();

        Gear1Anim = Gear1.GetComponent<Animator>();
        Gear2Anim = Gear2.GetComponent<Animator>();
        Gear3Anim = Gear3.GetComponent<Animator>();
        Gear4Anim = Gear4.GetComponent<Animator>();
        Gear5Anim = Gear5.GetComponent<Animator>();
        Gear6Anim = Gear6.GetComponent<Animator>();
        Gear7Anim = Gear7.GetComponent<Animator>();
        Gear8Anim = Gear8.GetComponent<Animator>();
        Gear9Anim = Gear9.GetComponent<Animator>();
        Gear11Anim = Gear11.GetComponent<Animator>();
        Gear22Anim = Gear22.GetComponent<Animator>();
        Gear33Anim = Gear33.GetComponent<Animator>();
        Gear44Anim = Gear44.GetComponent<Animator>();
        Gear55Anim = Gear55.GetComponent<Animator>();
        Gear66Anim = Gear66.GetComponent<Animator>();
        Gear77Anim = Gear77.GetComponent<Animator>();
        Gear88Anim = Gear88.GetComponent<Animator>();
        Gear99Anim = Gear99.GetComponent<Animator>();

        GreenLightR.SetActive(false);
        GreenLightL.SetActive(false);
        RedLightL.SetActive(true);
        RedLightR.SetActive(true);

        BigExplosionL.SetActive(false);
        loopBreaker = false;

        BigExplosionR.SetActive(false);
        MediumFlames.SetActive(false);
        MediumFlamesR.SetActive(false);
        loopBreaker2 = false;

        MachineRbroken = false;
        MachineLbroken = false;
        loopBreaker3 = false;

        // Cleared here and set to true only at the end of WaitForCutscene.
        SaveScript.MoveSquidwardToSecondFloor = false;

        
        EndingCutscene.SetActive(false);
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only the Player-tagged collider starts the sequence, and hasPlayed blocks later entries.
        // CutsceneIsPlaying stays true for the whole 44-second wait.
        if (other.gameObject.CompareTag("Player") && !hasPlayed)
        {
            TortureCutscene.SetActive(true);

            StartCoroutine(WaitForCutscene());
            SaveScript.CutsceneIsPlaying = true;
            hasPlayed = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Left side: the water and fire sounds and the flames start at once, the left gear sound
        // stops and the left lights go back to red. The explosion sound and the stop of Gear11 to
        // Gear99 follow 2.3 seconds later.
        if(SaveScript.WaterIsSpilled == true && loopBreaker == false)
        {
            Debug.Log("Water spilled");

            WaterSound.Play();
            FireSound.Play();

            GearSoundL.Stop();


            BigExplosionL.SetActive(true);
            MediumFlames.SetActive(true);

            GreenLightL.SetActive(false);
            RedLightL.SetActive(true);

            StartCoroutine(WaitForExplosion());

            MachineLbroken = true;
            loopBreaker = true;
        }

        // Right side: every effect comes from WaitForWrenchJam, so MachineRbroken is already true
        // 0.85 seconds before anything visible happens.
        if(SaveScript.UsedWrench == true && loopBreaker2 == false)
        {
            StartCoroutine(WaitForWrenchJam());

            MachineRbroken = true;
            loopBreaker2 = true;
        }

        // Runs once, on the first frame in which both sides are broken. It stops the scream and
        // queues the ending.
        if(MachineLbroken == true  &&  MachineRbroken == true && loopBreaker3 == false)
        {
            loopBreaker3 = true;
            SpongebobAnim.SetTrigger("Hanging");
            SpongebobScream.Stop();
            StartCoroutine(WaitToEndGame());
        }
    }

    IEnumerator WaitForCutscene()
    {
        // Once 44 seconds have passed since the trigger entry, everything below happens in a
        // single frame.
        yield return new WaitForSeconds(44f);

        SaveScript.CutsceneIsPlaying = false;
        Gear1Anim.SetTrigger("Move");
        Gear2Anim.SetTrigger("Move");
        Gear3Anim.SetTrigger("Move");
        Gear4Anim.SetTrigger("Move");
        Gear5Anim.SetTrigger("Move");
        Gear6Anim.SetTrigger("Move");
        Gear7Anim.SetTrigger("Move");
        Gear8Anim.SetTrigger("Move");
        Gear9Anim.SetTrigger("Move");

        Gear11Anim.SetTrigger("Move");
        Gear22Anim.SetTrigger("Move");
        Gear33Anim.SetTrigger("Move");
        Gear44Anim.SetTrigger("Move");
        Gear55Anim.SetTrigger("Move");
        Gear66Anim.SetTrigger("Move");
        Gear77Anim.SetTrigger("Move");
        Gear88Anim.SetTrigger("Move");
        Gear99Anim.SetTrigger("Move");

        GearSoundR.Play();
        GearSoundL.Play();

        SpongebobScream.Play();

        GreenLightR.SetActive(true);
        GreenLightL.SetActive(true);

        RedLightL.SetActive(false);
        RedLightR.SetActive(false);

        SpongebobAnim.SetTrigger("Screaming");

        // The shared MachineObjectsActive flag and the glow on the wrench and bucket are turned on
        // at the same moment the gears start moving.
        SaveScript.MachineObjectsActive = true;

        Wrench.SetTrigger("Glow");
        Bucket.SetTrigger("Glow");

        // The player is placed before Player is activated. The second assignment is the one that
        // takes effect.
        Player.transform.position = new Vector3(0, 0, 0);
        Player.transform.position = new Vector3(392.44f, 1.6f, 820.33f);

        Player.SetActive(true);
        TortureCutscene.SetActive(false);
        SaveScript.MoveSquidwardToSecondFloor = true;
    }

    IEnumerator WaitForExplosion()
    {
        // Example: if WaterIsSpilled is first seen at time t, the flames appear at t, and the
        // explosion sound and the Stop trigger on Gear11 to Gear99 come at t + 2.3 s.
        yield return new WaitForSeconds(2.3f);
        ExplosionSound.Play();
        Gear11Anim.SetTrigger("Stop");
        Gear22Anim.SetTrigger("Stop");
        Gear33Anim.SetTrigger("Stop");
        Gear44Anim.SetTrigger("Stop");
        Gear55Anim.SetTrigger("Stop");
        Gear66Anim.SetTrigger("Stop");
        Gear77Anim.SetTrigger("Stop");
        Gear88Anim.SetTrigger("Stop");
        Gear99Anim.SetTrigger("Stop");
    }

    IEnumerator WaitForWrenchJam()
    {
        // Timeline from the frame UsedWrench is seen: at 0.85 s the right explosion, the flames
        // and the fire sound start and Gear1 to Gear9 stop. PlayDelayed(1) puts the explosion
        // sound at 1.85 s.
        yield return new WaitForSeconds(0.85f);
        BigExplosionR.SetActive(true);
        ExplosionSoundR.PlayDelayed(1);

        MediumFlamesR.SetActive(true);

        Gear1Anim.SetTrigger("Stop");
        Gear2Anim.SetTrigger("Stop");
        Gear3Anim.SetTrigger("Stop");
        Gear4Anim.SetTrigger("Stop");
        Gear5Anim.SetTrigger("Stop");
        Gear6Anim.SetTrigger("Stop");
        Gear7Anim.SetTrigger("Stop");
        Gear8Anim.SetTrigger("Stop");
        Gear9Anim.SetTrigger("Stop");

        FireSoundR.Play();
        GearSoundR.Stop();

        GreenLightR.SetActive(false);
        RedLightR.SetActive(true);
    }

    IEnumerator WaitToEndGame()
    {
        // Seven seconds after the Hanging trigger, the ending cutscene appears and
        // CutsceneIsPlaying is set again. Nothing in this class clears that flag afterwards.
        yield return new WaitForSeconds(7);

        EndingCutscene.SetActive(true);
        SaveScript.CutsceneIsPlaying = true;
    }
}
