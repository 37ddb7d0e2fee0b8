/*
 * In each LateUpdate, moves this object to body's world position and turns it to face the
 * horizontal velocity of the Rigidbody found in its children.
 */
using UnityEngine;

public class SyncBodyPos : MonoBehaviour
{

    public Transform body;
    private Rigidbody rigidbody;
    private Vector3 forward = Vector3.zero;
    private Vector3 curPosition = Vector3.zero;

    private Transform _trans;

    // Use this for initialization
    void Start()
    {
        _trans = transform;
        rigidbody = this.transform.GetComponentInChildren<Rigidbody>();
    }

    void LateUpdate()
    {
        curPosition = body.position;
        _trans.position = curPosition;
        // Writing the position back keeps body at the same world point if moving this transform
        // shifted it, as happens when body is a descendant.
        body.position = curPosition;

        forward = rigidbody.velocity;
        forward.y = 0;


        // A zero horizontal velocity keeps the last facing.
        if (forward != Vector3.zero)
        {
            _trans.forward = forward;
        }
    }
}
