using UnityEngine;
using System;

/// <summary>
/// Touch button. Pressing it raises TouchDown_Click_Event with the button's own object; a disabled
/// button raises nothing.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event Action<GameObject> TouchDown_Click_Event;

	void OnMouseDown(){
		if(enabled && TouchDown_Click_Event!=null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
