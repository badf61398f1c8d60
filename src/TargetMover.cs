/*
 * Places four target objects at fixed positions when the component starts. It moves all four once
 * to a second set of positions when SaveScript.MoveSquidwardToSecondFloor becomes true.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetMover : MonoBehaviour
{
    [SerializeField] GameObject Target1;
    [SerializeField] GameObject Target2;
    [SerializeField] GameObject Target3;
    [SerializeField] GameObject Target4;
    bool loopBreaker;

    // Start is called before the first frame update
    void Start()
    {
        Target1.transform.position = new Vector3(294.360f, 1.46f, 819.23f);
        Target2.transform.position = new Vector3(285.49f, 1.46f, 831.75f);
        Target3.transform.position = new Vector3(304.86f, 1.46f, 828.38f);
        Target4.transform.position = new Vector3(300.93f, 1.46f, 838.73f);

        loopBreaker = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (SaveScript.MoveSquidwardToSecondFloor)
        {
            // loopBreaker makes the move happen only once. Later position changes to the targets
            // are not overwritten each frame while the flag stays true.
            if (loopBreaker == false)
            {
                Target1.transform.position = new Vector3(391.67f, 1.46f, 828.72f);
                Target2.transform.position = new Vector3(388.4f, 1.46f, 836.6f);
                Target3.transform.position = new Vector3(391.08f, 1.46f, 845.01f);
                Target4.transform.position = new Vector3(388.7f, 1.46f, 856.9f);
                loopBreaker = true;
            }
        }
    }
}
