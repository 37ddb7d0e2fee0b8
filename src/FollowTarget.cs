/*
 * Places the camera each frame at a look point plus offset and aims at it. The look point leads
 * the target by its flattened forward. With targetBoss set, the base of the look point eases
 * toward a spot between target and boss. Once the two are thresholdDis or more apart, heightAddPos
 * pushes the camera back along its view line, scaled by an aspect correction.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{

    public Transform target;
    public Transform targetBoss;

    public Vector3 offset = new Vector3(0, 7.5f, 0);
    public float thresholdDis = 8f;
    public float heightFix = 0.4f;
    public float lookSmoothing = 1f;
    public float posSmoothing = 10f;

    private Vector3 selfPos;
    private Vector3 lookPos;
    private Vector3 nextLookPos;
    private Vector3 lookAddPos = Vector3.zero;
    private Vector3 heightAddPos = Vector3.zero;
    /// <summary>
    /// Read once when the component is created, so later resolution changes are not picked up.
    /// </summary>
    float aspectScreen = Screen.width / (Screen.height * 1f); //屏幕宽高比

    float aspectFixed = 1;

    public void Start()
    {
        lookAddPos = Vector3.zero;
        heightAddPos = Vector3.zero;
    }

    void LateUpdate()
    {
        if (targetBoss != null)
        {
            // When the target is level with or behind the boss in z, the spot is 45% of the way
            // from target to boss; otherwise it is exactly midway.
            if (target.position.z <= targetBoss.position.z)
                nextLookPos = Vector3.Lerp(nextLookPos, Vector3.Lerp(target.position, targetBoss.position, 0.45f), posSmoothing * Time.deltaTime);
            else
                nextLookPos = Vector3.Lerp(nextLookPos, Vector3.Lerp(targetBoss.position, target.position, 0.5f), posSmoothing * Time.deltaTime);

            var FS = target.position - targetBoss.position;
            var magnitude = FS.magnitude;

            if (magnitude >= thresholdDis)
            {
                Vector3 pos = FS.normalized;
                if (pos.z != 0)
                {
                    float dim = Mathf.Abs(pos.x / pos.z);
                    if (dim < aspectScreen)//角度修正（摄像机的看向以及横纵比得到的修正值）
                    {
                        // Example: aspectScreen 1.6 and dim 0 give 1.6, dim 0.8 gives 1.3, and dim
                        // 1.6 or more gives 1. With pos.z zero the previous value is kept.
                        aspectFixed = Mathf.Lerp(aspectScreen, 1f, dim / (aspectScreen));
                    }
                    else
                    {
                        aspectFixed = 1;
                    }
                }

                // selfPos and lookPos here still hold last frame's values, since they are
                // recomputed below.
                heightAddPos = Vector3.Lerp(heightAddPos, (selfPos - lookPos).normalized * (magnitude - thresholdDis) * heightFix * aspectFixed
                                , posSmoothing * Time.deltaTime);
            }
            else
            {
                heightAddPos = Vector3.Lerp(heightAddPos, Vector3.zero, posSmoothing * Time.deltaTime);
            }
        }
        else
        {
            // Without a boss, the base look point snaps to the target and heightAddPos keeps its
            // last value.
            nextLookPos = target.position;
        }
        lookAddPos = Vector3.Lerp(lookAddPos, Vector3.forward * target.forward.z + Vector3.right * target.forward.x, lookSmoothing * Time.deltaTime);
        lookPos = nextLookPos + lookAddPos;

        selfPos = lookPos + offset;
        selfPos = selfPos + heightAddPos;
        if (targetBoss != null)
        {
            transform.position = selfPos;
            transform.LookAt(lookPos);
        }
        else
        {
            transform.position = selfPos;
            transform.LookAt(lookPos);
        }

    }


}
