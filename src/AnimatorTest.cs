/*
 * Drives an Animator from on-screen test buttons by writing integer parameters: mostly a "state"
 * code, plus a sub-index such as Idle, Move or Change, and the Hit trigger. Awake caches the
 * Animator, and OnIdle, OnAnimatorEvent and OnGUI all use it. Animation events named in
 * OnAnimatorEvent either set state 90 or send the animator back to idle 1.
 */
using UnityEngine;

public class AnimatorTest : MonoBehaviour {
    private Animator anim;
	// Use this for initialization
    void Awake()
    {
        // Cached in Awake so it is set before the first OnGUI call or animation event uses it.
        anim = GetComponent<Animator>();
    }


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Sets state 1 first and then the Idle index, so OnIdle(2) leaves state 1 and Idle 2.
    /// </summary>
    void OnIdle(int idx)
    {
        anim.SetInteger("state", 1);
        anim.SetInteger("Idle", idx);
    }

    /// <summary>
    /// Receives the event's string, and any name not listed here leaves the parameters unchanged.
    /// </summary>
    void OnAnimatorEvent(string name)
    {
        if (name.Equals("BossDizzyEnd"))
        {
            anim.SetInteger("state", 90);
        }
        else if (name.Equals("BossDownEnd"))
        {
            OnIdle(1);
        }
        else if (name.Equals("Charge04End"))
        {
            OnIdle(1);
        }
    }

    void OnGUI()
    {
        // Buttons are 30 pixels high in rows 32 pixels apart, with rows starting at y 0, 32, 64,
        // 96 and 128.
        if (GUI.Button(new Rect(0f, 0f, 100f, 30f), "Idle1"))
        {
            OnIdle(1);
        }

        if (GUI.Button(new Rect(102f, 0f, 100f, 30f), "Idle2"))
        {
            OnIdle(2);
        }
        
        if (GUI.Button(new Rect(204f,0f, 100f, 30f), "Idle3"))
        {
            OnIdle(3);
        }

        if (GUI.Button(new Rect(306f, 0f, 100f, 30f), "Dead"))
        {
            anim.SetInteger("state",9999);
        }


        // Hit sets state 6 and also fires the Hit trigger, while the other buttons only write
        // integers.
        if (GUI.Button(new Rect(0f, 32f, 100f, 30f), "Hit"))
        {
            anim.SetInteger("state", 6);
            anim.SetTrigger("Hit");
        }

        if (GUI.Button(new Rect(0f, 64f, 100f, 30f), "Move1"))
        {
            anim.SetInteger("state", 3);
            anim.SetInteger("Move",1);

            CharacterController ch = GetComponent<CharacterController>();
            ch.Move(Vector3.zero);
        }

        if (GUI.Button(new Rect(102f, 64f, 100f, 30f), "Move2"))
        {
            anim.SetInteger("state", 3);
            anim.SetInteger("Move", 2);
        }

        if (GUI.Button(new Rect(0f, 96f, 100f, 30f), "Change1"))
        {
            anim.SetInteger("state", 80);
            anim.SetInteger("Change", 1);
        }
        if (GUI.Button(new Rect(102f, 96f, 100f, 30f), "Change2"))
        {
            anim.SetInteger("state", 80);
            anim.SetInteger("Change", 2);
        }


        if (GUI.Button(new Rect(206f, 96f, 100f, 30f), "Charge"))
        {
            anim.SetInteger("state", 2);
        }


        if (GUI.Button(new Rect(0f, 128f, 100f, 30f), "Shoot01"))
        {
            anim.SetInteger("state", 10);
        }

        if (GUI.Button(new Rect(102f, 128f, 100f, 30f), "Shoot02"))
        {
            anim.SetInteger("state", 20);

        }

        if (GUI.Button(new Rect(206f, 128f, 100f, 30f), "shootStand"))
        {
            anim.SetInteger("state", 50);

        }

        if (GUI.Button(new Rect(300f, 128f, 100f, 30f), "shootSkill"))
        {
            anim.SetInteger("state", 30);

        }
    }
}
