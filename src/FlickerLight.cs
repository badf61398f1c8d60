using UnityEngine;

/// <summary>
/// Pulses pointLight between minIntensity and maxIntensity along a sine wave. (sin + 1) / 2 maps
/// the wave into 0..1 for the Lerp. At flickeringSpeed 1, one full cycle takes 2π ≈ 6.3 s.
/// </summary>
public class FlickerLight : MonoBehaviour
{
    //-- a light.intensity asssigns the intensity to the point light
    public Light pointLight;
    public float minIntensity;
    public float maxIntensity = 1f;
    
    //-- the lerp flickers back and forth between max and min intensity.
    public float flickeringSpeed = 1f;
    
    //-Should control how fast the min or max can take change value and flick on and off.
    private float intensityTimer;
    
    // Update is called once per frame
    void Update()
    {
        //-- Method of starting the timer by the flickering speed in line with delta time of 
        //the gameobject.
        intensityTimer += flickeringSpeed * Time.deltaTime;
        
        //-The lerp takes tells the point light to flick from its min to max intensity at a %, 
        //sine which is controlled by the state of the timer in line with the flickering speed.
        float intensity = Mathf.Lerp(minIntensity, maxIntensity,(Mathf.Sin(intensityTimer)+1)/2);
        
        //-assinging the intensity to the point light.
        pointLight.intensity = intensity;
    }
    
}
