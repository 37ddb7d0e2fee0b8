/*
 * Copies sortingLayer into the Renderer's sortingOrder once, at Start, if a Renderer exists.
 */
using UnityEngine;

public class PaperSortLayer : MonoBehaviour {
	public int sortingLayer;
	// Use this for initialization
	void Start () {
		Renderer r = GetComponent<Renderer> ();
		if (r) {
			r.sortingOrder = sortingLayer;
		}
	}
}
