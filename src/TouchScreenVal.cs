using UnityEngine;

/// <summary>
/// Reads the touch that lies inside a region of the screen.
/// </summary>
public class TouchScreenVal {

	Rect area;
	Vector2 touchStart;

	public TouchScreenVal (Rect area) {
		this.area = area;
	}

	// This frame's drag of a touch inside the region.
	public Vector2 OnDragDirection (bool enable) {
		if (enable && Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved && area.Contains(touch.position))
				return touch.deltaPosition;
		}
		return Vector2.zero;
	}

	// How far the touch inside the region is from where it began.
	public Vector2 OnTouchDirection (bool enable) {
		if (enable && Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
				touchStart = touch.position;
			else if (area.Contains(touch.position))
				return touch.position - touchStart;
		}
		return Vector2.zero;
	}
}
