using UnityEngine;

/// <summary>
/// Radial blur of the camera image. It holds the settings that SandyCamera sets and raises:
/// Cutoff (radius from the centre kept sharp), SampleDist (sample spacing) and SampleStrength
/// (blend strength). Drawing the blur is the job of the engine's image-effect pass.
/// </summary>
[RequireComponent(typeof(Camera))]
public class ImageEffect_RadialBlur : MonoBehaviour
{
    public float Cutoff = 0.5f;
    public float SampleDist = 0f;
    public float SampleStrength = 0f;
}
