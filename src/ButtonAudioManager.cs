/*
 * Binds a click sound to buttons so each press calls the Lua function AudioManager.PlayClickAudio
 * with the pressed button's GameObject. Awake covers buttons under this object and Init widens the
 * search to the whole root hierarchy; the shared m_bound set stops a button that both passes find
 * from getting a second listener.
 */
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;
public class ButtonAudioManager : MonoBehaviour {

	// Buttons already given the click sound by this object, so none gets it twice.
	System.Collections.Generic.HashSet<Button> m_bound = new System.Collections.Generic.HashSet<Button>();

	void Awake ()
	{
		Button[] childbtns= this.transform.GetComponentsInChildren<Button>(true);
		foreach (Button b in childbtns) {
			
			if (m_bound.Add(b))
				b.onClick.AddListener (onClickDel(b.gameObject));
		
		}
	}

	// Use this for initialization
	void Start () {

	}

	public void Init(){ 

			Button[] childbtns = this.transform.root.GetComponentsInChildren<Button> (true);

			foreach (Button b in childbtns) {                          
			
				//绑定音效
				if (m_bound.Add(b))
					b.onClick.AddListener (onClickDel (b.gameObject));
			}
	}


	public static UnityEngine.Events.UnityAction onClickDel(GameObject b)
	{   
		// The tag is checked when the click happens, not when the listener is added, so retagging
		// a button to BtnNedNotVoice later still silences it.
		return delegate
		{   if(b.gameObject.tag!="BtnNedNotVoice")//增加个标签可以解决问题
			{AppFacade.Instance.GetManager <LuaScriptMgr>("LuaScriptMgr").GetLuaFunction ("AudioManager.PlayClickAudio").Call (b.gameObject);}
		};
	}
}
