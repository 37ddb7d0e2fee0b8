/*
 * Pauses the child Pitfall while this object is off-screen and resumes it when it becomes visible.
 */
using UnityEngine;

public class VisibleTest : MonoBehaviour {


	Pitfall pf;
	public void Start()
	{
		pf = GetComponentInChildren<Pitfall> (true);
	}
	private void OnBecameVisible()
	{
		pf.Resume ();
	}

	private void OnBecameInvisible()
	{
		pf.Pause ();
	}

}
