using UnityEngine;

/// <summary>
/// Holds nine gear animator references assigned in the inspector.
/// </summary>
public class MachineController : MonoBehaviour
 {
    [SerializeField]
    private Animator Gear1;
    [SerializeField]
    private Animator Gear2;
    [SerializeField]
    private Animator Gear3;
    [SerializeField]
    private Animator Gear4;
    [SerializeField]
    private Animator Gear5;
    [SerializeField]
    private Animator Gear6;
    [SerializeField]
    private Animator Gear7;
    [SerializeField]
    private Animator Gear8;
    [SerializeField]
    private Animator Gear9;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
