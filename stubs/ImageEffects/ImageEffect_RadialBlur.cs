// Stand-in for the radial blur image effect (a render effect): plain, it keeps its sample distance.
using UnityEngine;

public class ImageEffect_RadialBlur : MonoBehaviour
{
    public float SampleDist = 1f;
}
