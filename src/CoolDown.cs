using UnityEngine;
using UnityEngine.UI;

public class CoolDown : MonoBehaviour {

    public Image image;

    public float CurTime;
    public float MaxTime = 1f;

	// Use this for initialization
	void Start () {

        CurTime = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

        // Counts down only while CurTime is positive, so setting CurTime to MaxTime starts a full
        // cooldown.
        if (CurTime > 0)
        {

            CurTime -= Time.deltaTime;

            // With MaxTime 1 and CurTime 0.25, the image shows a quarter fill.
            image.fillAmount = CurTime / MaxTime;
        }
	
	}
}
