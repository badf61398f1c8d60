/*
 * Drives the bucket's Animator from shared SaveScript flags. Picking up the bucket shows the pivot
 * and enables SandyLeftArm. Filling plays the fill animation and shows the water after a delay.
 * Spilling plays the spill animation, then hides the bucket and clears the holding flags. Each
 * stage has its own loopBreaker field, so its triggers fire once and are not set again while its
 * flag stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BucketController : MonoBehaviour
{
    private Animator Bucket;
    [SerializeField]
    private GameObject BucketPivot;
    [SerializeField]
    private GameObject BucketWater;
    private bool loopBreaker;
    private bool loopBreaker2;
    private bool loopBreaker3;
    void Start()
    {
        Bucket = this.gameObject.GetComponent<Animator>();
        BucketPivot.SetActive(false);
        BucketPivot.GetComponent<SandyLeftArm>().enabled = false;
        SaveScript.HoldingBucket = false;
        loopBreaker = false;
        loopBreaker2 = false;
        loopBreaker3 = false;
        BucketWater.SetActive(false);
    }

    void Update()
    {
        if(SaveScript.HoldingBucket == true && loopBreaker3 == false) {
            BucketPivot.SetActive(true);
            Bucket.SetTrigger("BucketUp");
            BucketPivot.GetComponent<SandyLeftArm>().enabled = true;
            loopBreaker3 = true;
        }
        // SandyLeftArm is off while the fill animation plays, and WaitForAnimFill turns it back on
        // after 1.5 seconds.
        if(SaveScript.FilledBucket == true && loopBreaker == false) {
            BucketPivot.GetComponent<SandyLeftArm>().enabled = false;
            Bucket.SetTrigger("Fill");
            Bucket.SetTrigger("BucketUp");
            StartCoroutine(WaitForAnimFill());
            loopBreaker = true;
        }
        if(SaveScript.WaterIsSpilled == true && loopBreaker2 == false) {
            BucketPivot.GetComponent<SandyLeftArm>().enabled = false;
            Bucket.SetTrigger("BucketSpill");
            Bucket.SetTrigger("BucketDown");
            StartCoroutine(WaitForAnimSpill());
            loopBreaker2 = true;
        }
    }

     IEnumerator WaitForAnimFill(){
        yield return new WaitForSeconds(1.5f);
        BucketWater.SetActive(true);
        BucketPivot.GetComponent<SandyLeftArm>().enabled = true;
    }
    /// <summary>
    /// After 2.1 seconds this hides the bucket and clears both holding flags. loopBreaker3 stays
    /// true, so setting HoldingBucket again does not show the bucket again.
    /// </summary>
    IEnumerator WaitForAnimSpill(){
        yield return new WaitForSeconds(2.1f);
        BucketWater.SetActive(false);
        BucketPivot.SetActive(false);
        SaveScript.HoldingBucket = false;
        SaveScript.IsHoldingObject = false;
    }
}
