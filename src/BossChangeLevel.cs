/*
 * Shows every object in bones each time this component is enabled, and hides them all on any level
 * change event, whatever its index.
 */
using UnityEngine;

public class BossChangeLevel : MonoBehaviour {
	private Transform tr;
	public GameObject[] bones;
	private CharacterController charController;

	void Awake(){
		tr = transform;
		charController = GetComponent<CharacterController> ();
	}

	void OnEnable(){
		foreach (GameObject b in bones) {
			b.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnChangeLevelEvent(int idx){
		foreach (GameObject b in bones) {
			b.SetActive(false);
		}
	}
}
