using UnityEngine;

public class EffectTrigger : MonoBehaviour {
    private ParticleSystem ps;
    private BoxCollider bc;

	// Use this for initialization
	void Start () {
        ps = gameObject.GetComponent<ParticleSystem>();
        bc = gameObject.GetComponent<BoxCollider>();
	}

    /// <summary>
    /// Disabling the collider makes this fire once; smoke and sound replay only after bc is enabled
    /// again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //播放烟雾特效
        ps.Play();
        //禁用碰撞组件
        bc.enabled = false;
        //播放音效
        SimpleFramework.Util.CallMethod("GameManager", "EffectCeilingVoice");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
