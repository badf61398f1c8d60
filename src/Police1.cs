using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Police1 : MonoBehaviour
{
    private Animator CarAnim;
    
    [SerializeField]
    private GameObject WarningLine;
    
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
        // Every frame with exactly 9 sets Police1 again and starts another wait. The warning
        // appears 4.8 s after the count first reaches 9.
        if(SaveScript.FishCounter == 9)
        {
            CarAnim.SetTrigger("Police1");
            StartCoroutine(WaitForAnim());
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
