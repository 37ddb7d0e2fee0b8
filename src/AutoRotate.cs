using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    public float yaw;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        var temp = transform.localEulerAngles;
        // Each frame pins pitch to yaw and roll to 0, keeping the current y angle.
        transform.localEulerAngles = new Vector3(yaw, temp.y, 0);
    }
}
