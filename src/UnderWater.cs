using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Turns the blur on when the camera is at or below the water surface height.
/// </summary>
public class UnderWater : MonoBehaviour
{
    public Transform water;
    public BlurOptimized blur;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (water.position.y < transform.position.y)
        {
            blur.enabled = false;
        }
        else
        {
            blur.enabled = true;
        }
    }
}
