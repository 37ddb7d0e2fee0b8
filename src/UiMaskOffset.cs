using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs in the editor too, so the mask follows the arrow while editing.
/// </summary>
[ExecuteInEditMode]
public class UiMaskOffset : MonoBehaviour {

	// Use this for initialization
    public RectTransform arrow;
    public float Le = 640;
    public float wi = 360;
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        // Offset is the arrow's negated position divided by the size; an arrow at x 320 with Le
        // 640 gives offset -0.5.
        float x = -arrow.localPosition.x / Le;
        float y = -arrow.localPosition.y / wi;
        GetComponent<Image>().material.SetTextureOffset("_Mask", new Vector2(x, y));
    }
}
