/*
 * Animates a laser by scrolling the texture offset of chosen materials sideways. Entries in
 * materialIndexs pair by position with scrollSpeeds, and each speed is scaled by SetGlobalSpeed's
 * multiplier and by aniDir.
 */
using UnityEngine;
using System.Collections;

public class LaserEffect : MonoBehaviour {
	public float[] scrollSpeeds;
	public int[] materialIndexs;
	LineRenderer lRenderer;
	// Use this for initialization
	float aniDir=1;
	void Start () {
		lRenderer = GetComponent<LineRenderer> ();
		StartCoroutine(ChoseNewAnimationTargetCoroutine());
	}

	IEnumerator ChoseNewAnimationTargetCoroutine()
	{
		while (true) {
			// Moves aniDir a tenth of the way toward a random value in 0.5 to 1.5, e.g. 1 becomes
			// 0.9 + 0.1 × 1.2 = 1.02, so the scroll speed drifts but stays positive.
			aniDir=aniDir*0.9f+Random.Range(0.5f, 1.5f)*0.1f;
			yield return new WaitForSeconds (Random.Range(0,2f));
		}
	}

    float mGlobalSpeed = 1;
	// Update is called once per frame
	void Update () {
		Material[] mats=GetComponent<Renderer>().materials;

		for (int i = 0; i < materialIndexs.Length; i++)
		{
			Material m = mats[materialIndexs[i]];

            float sp = scrollSpeeds[i] * mGlobalSpeed;

			if (m) {
				Vector2 offset = m.mainTextureOffset;
                offset.x += Time.deltaTime * (aniDir * sp);

                m.mainTextureOffset = offset;

			}
		}
	}

    public void SetGlobalSpeed(float speed)
    {
        mGlobalSpeed = speed;
    }
}
