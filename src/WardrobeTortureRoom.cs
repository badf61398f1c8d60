/*
 * Moves the player into and out of this wardrobe with the E key while inside its trigger. On entry
 * it plays a sound, fades to black, opens the doors and, after half a second, fades back,
 * teleports the player to a fixed spot inside and enables SandyFPSController. On exit it plays
 * another sound, closes the doors, then teleports the player out and re-enables the
 * CharacterController. inArea follows the Player-tagged trigger; inWardrobe chooses the branch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class WardrobeTortureRoom : MonoBehaviour
{
	[SerializeField] Transform PlayerPosition;

	[SerializeField] GameObject Player;
	[SerializeField] GameObject MainCam;

	[SerializeField] Transform RotationTarget;

	bool inArea;
	bool inWardrobe;

	[SerializeField] GameObject DoorRight;
	[SerializeField] GameObject DoorLeft;

	Animator DoorRightAnim;
	Animator DoorLeftAnim;

	[SerializeField] CanvasGroup WardrobeBlackScreen;

	[SerializeField] GameObject EnterAudio;
	[SerializeField] GameObject ExitAudio;

	AudioSource EnterAudioS;
	AudioSource ExitAudioS;


	private void Start()
	{
		inArea = false;
		inWardrobe = false;

		DoorRightAnim = DoorRight.GetComponent<Animator>();
		DoorLeftAnim = DoorLeft.GetComponent<Animator>();

		// Zero duration sets the black screen's alpha to 0 instantly.
		WardrobeBlackScreen.LeanAlpha(0, 0);

		EnterAudioS = EnterAudio.GetComponent<AudioSource>();
		ExitAudioS = ExitAudio.GetComponent<AudioSource>();
	}


	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			inArea = true;
			Debug.Log(inArea);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			inArea = false;
			Debug.Log(inArea);
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.E) && inArea == true) //Entering
		{
			if (inWardrobe == false)
			{
				EnterAudioS.Play();
				WardrobeBlackScreen.LeanAlpha(1, 0.25f);
				// Turned off before the teleport, because an enabled CharacterController can
				// override a direct position set; it remains off while the player is hidden.
				Player.GetComponent<CharacterController>().enabled = false;
				StartCoroutine(WaitTimeEntering());

				DoorRightAnim.SetTrigger("WardrobeOpen");
				DoorLeftAnim.SetTrigger("WardrobeOpen");

				// Changed at once, before the coroutine finishes, so the following E press takes
				// the exit branch.
				inWardrobe = true;
			}

			else if (inWardrobe == true) // Exiting
			{
				ExitAudioS.Play();
				WardrobeBlackScreen.LeanAlpha(1, 0.2f);
				DoorLeftAnim.SetTrigger("WardrobeClose");
				DoorRightAnim.SetTrigger("WardrobeClose");

				StartCoroutine(WaitTimeExiting());

				inWardrobe = false;
				// Cleared so another E press requires walking into the trigger again.
				inArea = false;
			}

		}
	}

	IEnumerator WaitTimeEntering()
	{
		yield return new WaitForSeconds(0.5f);


		WardrobeBlackScreen.LeanAlpha(0, 0.2f);
		Player.transform.position = new Vector3(394.151f, 2, 820.85f);
		Player.GetComponent<SandyFPSController>().enabled = true;
		DoorLeftAnim.SetTrigger("WardrobeHidden");
		DoorRightAnim.SetTrigger("WardrobeHidden");
	}

	IEnumerator WaitTimeExiting()
	{
		yield return new WaitForSeconds(0.5f);

		Player.transform.position = new Vector3(392.287f, 1.6f, 820.591f);
		WardrobeBlackScreen.LeanAlpha(0, 0.2f);
		Player.GetComponent<CharacterController>().enabled = true;
	}
}
