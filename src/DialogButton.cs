using UnityEngine;

/// <summary>
/// A touchable button; raises TouchDown_Click_Event with its gameObject when it is touched.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void TouchDownClick(GameObject sender);
	public event TouchDownClick TouchDown_Click_Event;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}
