/*
 * Forwards particle collisions to the nearest UnitHandler on this object or its parents, and drops
 * them when none exists.
 */
using UnityEngine;

public class ParticleCollision : MonoBehaviour {

	// Use this for initialization
	void Start () { 
	}

	void OnParticleCollision(GameObject other) {
		UnitHandler handler=gameObject.GetComponentInParent<UnitHandler>();
        
		if (handler != null)
		{
			handler.ParticleCollision(other);
		}    
    }
}
