/*
 * Keeps six effect objects and drives the ParticleSystem under each. Start clears and stops them
 * all so nothing plays at spawn. SetEffectActive later plays or stops one effect chosen by index,
 * with indices in field order from 0 for effectMove to 5 for effectDead.
 */
using UnityEngine;

public class BodyEffects : MonoBehaviour {

	public GameObject effectMove;
	public GameObject effectFly;
	public GameObject effectAttack;
	public GameObject effectShoot;
	public GameObject effectDizzy;
	public GameObject effectDead;

	// Use this for initialization
	void Start () {
		if (effectMove != null) {
			ParticleSystem fx = effectMove.GetComponentInChildren<ParticleSystem> ();
			fx.Clear ();
			fx.Stop ();
		}
		if (effectFly != null) {
			// Unlike the other effects, every ParticleSystem under effectFly is cleared and
			// stopped, not just the first one found.
			ParticleSystem[] fx = effectFly.GetComponentsInChildren<ParticleSystem> ();
			foreach (ParticleSystem f in fx) {
				f.Clear ();
				f.Stop ();
			}
		}
		if (effectAttack != null) {
			ParticleSystem fx = effectAttack.GetComponentInChildren<ParticleSystem> ();
			fx.Clear ();
			fx.Stop ();
		}
		if (effectShoot != null) {
			ParticleSystem fx = effectShoot.GetComponentInChildren<ParticleSystem> ();
			fx.Clear ();
			fx.Stop ();
		}
		if (effectDizzy != null) {
			ParticleSystem fx = effectDizzy.GetComponentInChildren<ParticleSystem> ();
			fx.Clear ();
			fx.Stop ();
		}
		if (effectDead != null) {
			ParticleSystem fx = effectDead.GetComponentInChildren<ParticleSystem> ();
			fx.Clear ();
			fx.Stop ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// An index outside 0 to 5, or an unassigned slot, leaves every effect as it is.
	/// </summary>
	public void SetEffectActive(int index, bool active){
		GameObject fxo = null;
		switch (index) {
		case 0:
			fxo = effectMove;
			break;
		case 1:
			fxo = effectFly;
			break;
		case 2:
			fxo = effectAttack;
			break;
		case 3:
			fxo = effectShoot;
			break;
		case 4:
			fxo = effectDizzy;
			break;
		case 5:
			fxo = effectDead;
			break;
		default:
			break;
		}
		if (fxo != null) {
			ParticleSystem fx = fxo.GetComponentInChildren<ParticleSystem> ();
			// Clearing first removes live particles, so Play restarts from empty and Stop leaves
			// nothing lingering.
			fx.Clear ();
			if(active)
				fx.Play();
			else
				fx.Stop ();
		}
	}
}
