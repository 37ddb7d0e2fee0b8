using UnityEngine;

public class AutoRotate2 : MonoBehaviour
{
    public float yaw = -70f;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins yaw degrees per second about the forward axis, independent of frame rate.
        transform.Rotate(transform.forward, yaw * Time.deltaTime, Space.World);
    }
}
