using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LadderActivator : MonoBehaviour
{
    private bool loopBreaker;

    // Start is called before the first frame update
    void Start()
    {
        // A static value keeps its value from an earlier scene, so it is cleared here.
        SaveScript.LadderActive = false; //In case you have jumped from anotehr instance.
    }

    // Update is called once per frame
    void Update()
    {
        
        // loopBreaker lets the wait start once. LadderActive becomes true 7 s after the count
        // first reaches 9.
        if(SaveScript.FishCounter == 9 && loopBreaker == false)
        {
            StartCoroutine(WaitTime());
            loopBreaker = true;
        }
        
    }
    
    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(7f);
        SaveScript.LadderActive = true;
    }
}
