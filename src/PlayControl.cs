/*
 * Moves and turns a character from a 2D stick input and switches between run and idle animations.
 * MoveStart drops speed to a fraction of MoveSpeed and Update eases it back up. Move turns toward
 * the input and steps along the current facing.
 */
using UnityEngine;

public class PlayControl : MonoBehaviour
{


    public float RotateSpeed = 1;
    public float MoveSpeed = 1;

    //移开始时候的比率
    public float StartSpeed = 0.3f;

    private Vector3 startForward;

    private float speed = 1;

    Animation ani;

    // Use this for initialization
    void Start()
    {
        startForward = transform.forward;
        // MoveStart and MoveEnd use this component, so the object needs an Animation with clips
        // named run_forward and idle.
        ani = transform.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        if (speed < MoveSpeed)
        {
            // Lerp by frame time approaches MoveSpeed without reaching it exactly. With MoveSpeed
            // 1, speed 0.3 and a 0.02 s frame, speed becomes 0.314.
            speed = Mathf.Lerp(speed,MoveSpeed,Time.deltaTime);

        }
    }

    public void Move(Vector2 move)
    {
        Vector3 targetPos;
        targetPos = transform.position + new Vector3(move.x, 0, move.y);
        // The look direction reduces to (move.x, 0, move.y), and Slerp turns only part of the way
        // on each call.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(targetPos.x - transform.position.x, 0, targetPos.z - transform.position.z)), RotateSpeed * Time.deltaTime);
        // Steps along the present facing, not the input, so the path curves while the character
        // turns.
        transform.position = transform.position + transform.forward * Time.deltaTime * speed;
    }

    public void MoveStart()
    {
        speed = MoveSpeed * StartSpeed;
        ani.CrossFade("run_forward");
    }
    public void MoveEnd()
    {
        speed = MoveSpeed;
        ani.CrossFade("idle");
    }
}
