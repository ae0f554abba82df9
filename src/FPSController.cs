using UnityEngine;

/// <summary>
/// On Player. Turns the view (the Player's own transform) and moves the Player.
/// </summary>
public class FPSController : MonoBehaviour {

	public float sensitivity = 0.1f;
	public float speed = 5;
	float boost = 1;
	float sway;
	float yaw, pitch;

	// A drag of one pixel turns the view by sensitivity degrees; up and down stop at 80.
	public void Aim (Vector2 delta) {
		yaw += delta.x * sensitivity;
		pitch = Mathf.Clamp(pitch - delta.y * sensitivity, -80, 80);
		transform.rotation = Quaternion.Euler(pitch + sway * Mathf.Sin(Time.time), yaw, 0);
	}

	public void Move (Vector3 direction) {
		transform.position += direction * speed * boost * Time.deltaTime;
	}

	public void Boost (float factor) {
		boost = factor;
	}

	public void Holdbreath (float amount) {
		sway = amount;
	}
}
