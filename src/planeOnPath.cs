using UnityEngine;

public class planeOnPath : MonoBehaviour {
	
	iTweenPath path;					// unity script which interpolates on the path
	public GameObject pathGameObj;		// gamebject with name of path
	public float speed;					// speed rotation on path
	public float percentage;			// position along the path

	// Use this for initialization
	void Start () {
		path = pathGameObj.GetComponentInChildren<iTweenPath>();
	}
	
	// Update is called once per frame
	void Update () {
		// Advances by speed every frame, so travel rate depends on frame rate.
		percentage= percentage + speed;

		iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(path.name), percentage );   // Path-name and percentage on this

		// Aiming at a point 0.05 further along the route turns the object toward its direction of
		// travel.
		this.transform.LookAt( iTween.PointOnPath( iTweenPath.GetPath(path.name) , (percentage+0.05f) ) );   //  point on path given percentage
	}
}
