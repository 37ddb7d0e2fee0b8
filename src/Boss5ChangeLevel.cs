/*
 * On each level change event, points the BeHurtEffect on this object at the renderer rds[idx].
 */
using UnityEngine;

public class Boss5ChangeLevel : MonoBehaviour {
	public Renderer[] rds;
	private BeHurtEffect effect;

	// Use this for initialization
	void Start () {
		effect = GetComponent<BeHurtEffect> ();
	}
	
	void OnChangeLevelEvent(int idx){
		effect.setRenderer (rds [idx]);
	}
}
