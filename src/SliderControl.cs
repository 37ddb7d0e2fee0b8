/*
 * Animates a loading slider and its percent label. SetSlider records the start value, the target
 * value and a rate, and Update interpolates between them every frame until DisibleSlider stops it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SliderControl : MonoBehaviour
{
    public Slider slider;
    public Text text;

    private float oldPos;
    private float nextPos;
    private float time;
    private bool enableSlider = true;
    private float smooth = 1;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (enableSlider)
        {
            time += Time.deltaTime * smooth;
            // Example: from 0.4, SetSlider(0.8, 2) gives smooth 0.5, so after one second the value
            // is 0.6 and the label reads 60%.
            slider.value = Mathf.Lerp(oldPos, nextPos, time);
            text.text = Mathf.Ceil(slider.value*100) + "%";
        }
    }

    public void SetSlider(float val, float useTime = 1, bool reset = false)
    {
        time = 0;
        oldPos = slider.value;
        nextPos = val;
        smooth = 1 / useTime;

        // With reset, the animation starts from 0 instead of the current value.
        if (reset) {
            slider.value = 0;
            oldPos = 0;
        }
    }
	
    public void DisibleSlider()
    {
        // Nothing shown sets this back to true, so the slider stays frozen once disabled.
        enableSlider = false;
    }
}
