/*
 * While mStart is set, turns the body and head toward the Player each frame. Level event 2 or
 * ResumeLookTarget starts this, and boss death or StopLookTarget ends it.
 */
using UnityEngine;

public class Boss5HeadLookTarget : MonoBehaviour {
	public Transform body;
	public Transform head;
	public Transform target;
	public bool mStart = false;

	// Use this for initialization
	void Start () {
		mStart = false;
		target = GameObject.Find ("Player").transform;
	}

	void OnChangeLevelEvent(int idx){
		if (idx == 2)
			mStart = true;
	}

	void OnBossDead(){
		mStart = false;
	}

	public void StopLookTarget(){
		mStart = false;
	}

	public void ResumeLookTarget(){
		mStart = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (mStart && target != null) {
			Vector3 bodyTarget = target.position;
			// Using the body's own height keeps the body upright, so it turns only around the
			// vertical axis.
			bodyTarget.y = body.position.y;
			body.LookAt(bodyTarget);
			head.LookAt(target);
		}
	}
}
