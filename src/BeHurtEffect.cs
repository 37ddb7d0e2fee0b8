/*
 * Drives a flash effect on every material of one renderer by tweening the shader property
 * _Strength with DOTween and setting _HurtColor. Play gives a short up-and-back flash and is
 * ignored while another effect is active. PlayFreeze and PlayChangeLevel hold a tinted strength
 * until their End method resets each material and calls Complete. The tweeners array is sized to
 * the renderer's material count in Start and in setRenderer, so one of them must run before any
 * effect starts.
 */
using UnityEngine;
using DG.Tweening;
public class BeHurtEffect : MonoBehaviour {

    public Renderer rd;
    public bool IsSoldier = false;
    /// <summary>
    /// True from the start of an effect until Complete runs; while it is set, Play returns at once.
    /// </summary>
    private bool active = false;
    private Tweener[] tweeners;
    private Color hurtColor;
    private Color freezeColor;
    private Color changeLvColor;

    public Ease ease = Ease.InOutQuint;
    public float time =0.028f;
    public float max = 1f;

	// Use this for initialization
	void Start () {
        DOTween.Init();
        tweeners = new Tweener[rd.materials.Length];
        hurtColor = Color.white;
        freezeColor = new Color(0, 0.5568628f, 1, 1);
        changeLvColor = new Color(1f, 0.87058824f, 0f, 1);
	}

    public void setRenderer( Renderer renderer)
    {
        // Puts the old renderer's materials back to zero strength and the plain hurt colour before
        // switching, then resizes the tweener slots to the new material count.
        if (rd != null)
        {
            foreach (Material mat in rd.materials)
            {
                mat.SetFloat("_Strength", 0f);
                mat.SetColor("_HurtColor", hurtColor);
            }
        }
        rd = renderer;
        tweeners = new Tweener[rd.materials.Length];
    }

    public void Play()
    {
        if (active)
        {
            return;
        }

        active = true;
        int count = rd.materials.Length;
        for (int i = 0; i < count; i++ )
        {
            Material mat = rd.materials[i];

            // Yoyo with two loops goes to max and back, so with the default time of 0.028 s one
            // flash lasts 0.056 s; each material's tween calls Complete when it ends.
            tweeners[i] = mat.DOFloat(max, "_Strength", time)
                .SetEase(ease).SetLoops(2,LoopType.Yoyo)
                .OnComplete(Complete);
        }
    }

    private void killTweener() { 
        if (tweeners != null) {
            int count = rd.materials.Length;
            for (int i = 0; i < count; i++) {
                if (tweeners[i] != null) {
                    tweeners[i].Kill();
                }
            }
        }
    }
    // 回调
    public void Complete()
    {
        // Clearing every slot and lowering active lets the next Play start.
        if (tweeners != null)
        {
            int count = rd.materials.Length;
            for (int i = 0; i < count; i++)
            {
                tweeners[i] = null;
            }
        }
        active = false;
    }

    public void PlayFreeze() { 
        // Setting active first keeps Play from interrupting the freeze, and killing the earlier
        // tweens stops them from overwriting the new strength.
        active = true;
        // reset
        this.killTweener();
        int i = 0;
        foreach (Material mat in rd.materials)
        {
            // Kept in tweeners, so EndFreeze can stop them.
            tweeners[i++] = mat.DOFloat(0.55f,"_Strength",0.2f).SetEase(Ease.Linear).Play();
            mat.SetColor("_HurtColor", freezeColor);
        }

        
    }
    public void EndFreeze() {  
        this.killTweener();
        foreach (Material mat in rd.materials)
        {
            mat.SetFloat("_Strength",0f);
            mat.SetColor("_HurtColor", hurtColor);
        }

        Complete();   

    }


    public void PlayChangeLevel() { // ChangeLevel
        active = true;
        // reset
        this.killTweener();
        int i = 0;
        foreach (Material mat in rd.materials) {
            // Works like the freeze but goes to strength 0.7 with the level-change colour; there
            // is no loop, so the tint stays until EndChangeLevel.
            tweeners[i++] = mat.DOFloat(0.7f, "_Strength", 0.2f).SetEase(Ease.Linear).Play();
            mat.SetColor("_HurtColor", changeLvColor);
        }
        
    }
    public void EndChangeLevel(){
        this.killTweener();
        foreach (Material mat in rd.materials)
        {
            mat.SetFloat("_Strength", 0f);
            mat.SetColor("_HurtColor", hurtColor);
        }
        Complete();
    }
}
