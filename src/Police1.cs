using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Police1 : MonoBehaviour
{
    private Animator CarAnim;
    
    [SerializeField]
    private GameObject WarningLine;
    private bool loopBreaker;
    
    // Start is called before the first frame update
    void Start()
    {
        CarAnim = GetComponent<Animator>();
        WarningLine.gameObject.SetActive(false);
        // Static, so it is cleared on every scene start.
        SaveScript.TimeToKillKrabsLine = false;
    }

    // Update is called once per frame
    void Update()
    {
        // loopBreaker lets this run once. The warning appears 4.8 s after the count first
        // reaches 9.
        if(SaveScript.FishCounter == 9 && loopBreaker == false)
        {
            CarAnim.SetTrigger("Police1");
            StartCoroutine(WaitForAnim());
            loopBreaker = true;
        }
    }
    
    IEnumerator WaitForAnim()
    {
        yield return new WaitForSeconds(4.8f);
        WarningLine.gameObject.SetActive(true);
        CarAnim.SetTrigger("Police1Target");
        SaveScript.TimeToKillKrabsLine = true;
    }
}
