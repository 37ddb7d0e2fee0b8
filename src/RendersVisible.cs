/*
 * Turns a group of renderers on or off together. The group is gathered once in Awake, so renderers
 * added later are not affected.
 */
using UnityEngine;

public class RendersVisible : MonoBehaviour
{
    public Renderer[] renders;
	public Renderer _parentRender;

    // Use this for initialization
    void Awake () {
		_parentRender = this.gameObject.GetComponent<Renderer>();
        // GetComponentsInChildren includes this object's own renderer as well as the renderers of
        // all descendants.
        renders = this.gameObject.GetComponentsInChildren<Renderer>();
    }

    public void show()
    {
		if(_parentRender != null)
			_parentRender.enabled = true;
		
        foreach (Renderer render in renders)
        {
            render.enabled = true;
        }
    }

    public void hide()
    {
        foreach (Renderer render in renders)
        {
            render.enabled = false;
        }

		if(_parentRender != null)
			_parentRender.enabled = true;
    }


}
