/*
 * Toggles a flashlight arm with the F key. Each press plays the click sound and then either shows
 * the arm pivot, triggers the raise animation and enables its SandyLeftArm aiming, or disables the
 * aiming, triggers the lowering animation and hides the pivot after a delay. FlashlightIsActive
 * holds the toggle between presses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SandyArmsAnim : MonoBehaviour
{
    Animator AnimLeft;
    [SerializeField] GameObject ArmPivot;
    bool FlashlightIsActive = false;
    [SerializeField] AudioSource FlashlightSound;


    // Start is called before the first frame update
    void Start()
    {
        AnimLeft = gameObject.GetComponent<Animator>();
        FlashlightIsActive = false;
        ArmPivot.SetActive(false);
        ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            FlashlightSound.Play();
            if (FlashlightIsActive == false)
            {
                ArmPivot.SetActive(true);
                AnimLeft.SetTrigger("ArmMoveUp");
                FlashlightIsActive = true;
                ArmPivot.GetComponent<SandyLeftArm>().enabled = true;
            }
            else if (FlashlightIsActive == true)
            {
                ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
                AnimLeft.SetTrigger("ArmMoveDown");
                FlashlightIsActive = false;
                StartCoroutine(WaitForAnim());
            }
        }         
    }    

    IEnumerator WaitForAnim()
    {
        // The pivot is hidden only if the flashlight is still off after 0.5 s. Pressing F again
        // during the lowering keeps the newly raised arm visible.
        yield return new WaitForSeconds(0.5f);
        if (FlashlightIsActive == false) ArmPivot.SetActive(false);
    }
}
