/*
 * Mirrors SaveScript.HasCrowbar on the right arm every frame. While it is true, the crowbar and
 * arm pivot are shown, the raise triggers are set and the pivot's SandyLeftArm aiming runs. While
 * it is false, everything is lowered and hidden. An E press while ActivatesCrowbar is true plays a
 * swing and pauses aiming until WaitForAnim restores it.
 */
using UnityEngine;
using System.Collections;

public class SandyRightArm : MonoBehaviour
{
    Animator AnimRight;
    [SerializeField] GameObject ArmPivot;
    [SerializeField] GameObject Crowbar;
    bool CrowbarIsActive = false;
       
    
    // Start is called before the first frame update
    void Start()
    {
        AnimRight = gameObject.GetComponent<Animator>();
        ArmPivot.SetActive(false);
        ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (SaveScript.HasCrowbar == true)
        {
            Crowbar.SetActive(true);
            ArmPivot.SetActive(true);
            AnimRight.SetTrigger("ArmMoveUp");
            AnimRight.SetTrigger("ArmStaticUp");            
            // CrowbarIsActive marks a swing in progress. Without this check, the per-frame branch
            // would re-enable aiming in the middle of a swing.
            if (CrowbarIsActive == false) ArmPivot.GetComponent<SandyLeftArm>().enabled = true;
            
            if (Input.GetKeyDown(KeyCode.E) & SaveScript.ActivatesCrowbar == true)
            {
                ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
                CrowbarIsActive = true;
                AnimRight.SetTrigger("Hit");
                StartCoroutine(WaitForAnim());
            }
        }
        else if (SaveScript.HasCrowbar == false)
        {
            ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
            AnimRight.SetTrigger("ArmMoveDown");
            AnimRight.SetTrigger("ArmDownStatic");
            Crowbar.SetActive(false);
            ArmPivot.SetActive(false);
        }
    }

    IEnumerator WaitForAnim()
    {
        // After 1.6 s aiming is re-enabled and the swing flag is cleared, so the next E press can
        // swing again.
        yield return new WaitForSeconds(1.6f);
        ArmPivot.GetComponent<SandyLeftArm>().enabled = true;
        CrowbarIsActive = false;
    }
}
