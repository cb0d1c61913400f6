using UnityEngine;

/// <summary>
/// On-screen joystick. GetPosition is the drag from where the touch went down, each axis -1 to 1 of
/// radius, and (0, 0) when released, when joystickEnabled is false or when this script is disabled.
/// </summary>
public class JoyStick : MonoBehaviour {

	public bool joystickEnabled = true;
	public float radius = 100.0f;
	
	private Vector3 touchDownPosition;
	private Vector2 position;
	
	void OnMouseDown(){
		touchDownPosition = Input.mousePosition;
	}
	
	void OnMouseDrag(){
		Vector3 drag = (Input.mousePosition - touchDownPosition) / radius;
		position = new Vector2(Mathf.Clamp(drag.x,-1,1), Mathf.Clamp(drag.y,-1,1));
	}
	
	void OnMouseUp(){
		position = Vector2.zero;
	}
	
	public Vector2 GetPosition(){
		if(!joystickEnabled || !enabled)
		{
			return Vector2.zero;
		}
		return position;
	}
}
