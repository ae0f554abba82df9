using UnityEngine;

public class arrowMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Moves to y 8 over 2 s and back, looping forever after a 0.1 s delay.
		iTween.MoveTo(gameObject, 
				      iTween.Hash("y", 8,
				            "time", 2,
				            "loopType", "pingPong",
				            "delay", 0.1 ,
				            "easeType", "easeInOutQuad"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
