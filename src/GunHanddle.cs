using UnityEngine;

/// <summary>
/// On Player. Shoots along the Player's view and zooms the scope in steps.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject scope;
	public Camera cam;
	public float range = 1000;
	public float normalView = 60;
	bool zoomed;
	int zoomStep;

	public void Shoot () {
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, range)) {
			Hit_Body body = hit.collider.GetComponent<Hit_Body>();
			if (body)
				body.Hit();
		}
	}

	public void Zoom () {
		zoomed = !zoomed;
		SetView();
	}

	public void ZoomAdjust (int step) {
		zoomStep += step;
		SetView();
	}

	public void zoomFinish () {
		zoomed = false;
		zoomStep = 0;
		SetView();
	}

	// Scoped, the view narrows to a half, then a third at the next step.
	void SetView () {
		scope.SetActive(zoomed);
		cam.fieldOfView = zoomed ? normalView / (2 + zoomStep) : normalView;
	}
}
