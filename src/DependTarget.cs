/*
 * Each frame eases toward target's position plus offset, closing smoothing × deltaTime of the gap,
 * and copies target's rotation exactly when isAsyncRot is set.
 */
using UnityEngine;

public class DependTarget : MonoBehaviour
{

    public Transform target;
    public Vector3 offset = new Vector3(0, 7.5f, 0);
    public float smoothing = 3f;
    public bool isAsyncRot = true;

    private Vector3 targetPos;

    void LateUpdate()
    {
        targetPos = target.position + offset;
        transform.position = Vector3.Lerp(transform.position, targetPos, smoothing * Time.deltaTime);
        if (isAsyncRot)
        {
            transform.rotation = target.rotation;
        }
    }
}
