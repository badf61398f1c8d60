using UnityEngine;

/// <summary>
/// Attached to the music object. Its only job is setting that object active in Start.
/// </summary>
public class MusicController1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(true); //-- Makes sure the music object is active
    }
}
