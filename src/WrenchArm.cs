/*
 * Drives the left arm's wrench animations from shared SaveScript flags: once HoldingWrench turns
 * true the arm rises and SandyLeftArm is enabled half a second later; once HoldingWrench is false
 * and UsedWrench is true, the held wrench is swapped for a jammed one and the arm lowers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WrenchArm : MonoBehaviour
{
	Animator wrenchArm;

	bool WrenchIsActive;

	[SerializeField] GameObject ArmPivot;
	[SerializeField] GameObject Wrench;
	[SerializeField] GameObject JammedWrench;

	Animator JammedWrenchAnim;

	bool loopBreaker1;
	bool loopBreaker2;


	private void Start()
	{
		wrenchArm = gameObject.GetComponent<Animator>();
		WrenchIsActive = false;
		ArmPivot.SetActive(false);
		ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
		// Static fields outlive a scene load, so the flag is reset here to keep a leftover true
		// from raising the arm at once.
		SaveScript.HoldingWrench = false;
		loopBreaker1 = false;
		loopBreaker2 = false;

		JammedWrench.SetActive(false);
		JammedWrenchAnim = JammedWrench.GetComponent<Animator>();
	}

	private void Update()
	{
		if (SaveScript.HoldingWrench == true && loopBreaker1 == false) // Move up
		{
			// loopBreaker1 and loopBreaker2 are never reset, so each sequence runs at most once
			// for this component.
			loopBreaker1 = true;
			ArmPivot.SetActive(true);

			wrenchArm.SetTrigger("ArmMoveUp");
			wrenchArm.SetTrigger("ArmStaticUp");

			WrenchIsActive = true;
			StartCoroutine(WaitForAnim());
		}

		else if (SaveScript.HoldingWrench == false && loopBreaker2 == false && SaveScript.UsedWrench == true) // Move Down
		{
			loopBreaker2 = true;
			ArmPivot.GetComponent<SandyLeftArm>().enabled = false;
			Wrench.SetActive(false);

			JammedWrench.SetActive(true);
			JammedWrenchAnim.SetTrigger("Jammed");

			wrenchArm.SetTrigger("ArmMoveDown");
			wrenchArm.SetTrigger("ArmStaticDown");

		}
	}

	IEnumerator WaitForAnim()
	{
		yield return new WaitForSeconds(0.5f);
		ArmPivot.GetComponent<SandyLeftArm>().enabled = true;

	}
	IEnumerator WaitForAnim2()
	{
		yield return new WaitForSeconds(1.5f);
		ArmPivot.SetActive(false);
	}
}
