using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{
    private Text lbl;

	void Awake()
	{
		lbl = GetComponent<Text>();
	}

	public void UpdateLabel(float value)
	{
		// Every value change is logged as an error.
		Debug.LogError(value);
		// If we have a scroll bar and a label, then update it.
		if (lbl != null)
		{
			lbl.text = " " + value;
		}
	}
}
