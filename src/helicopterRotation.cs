/*
 * Spins a helicopter's rotors each frame and loops its attached audio.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class helicopterRotation : MonoBehaviour {
	public Transform heliWings;
	public Transform rareWings;
	public Transform Myself;
	private AudioSource audioSource;
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		audioSource.loop=true;
		audioSource.Play ();
	}
	
	// Update is called once per frame
	void Update () {

		// The lookup runs every frame; the crashed one turns both rotors at 100 and 200 degrees
		// per second, others only the main rotor at 700.
		if (Myself.gameObject == GameObject.Find("helicopter_crashed"))
		{
			heliWings.transform.Rotate (Vector3.down, Time.deltaTime * 100);
			rareWings.transform.Rotate (Vector3.up, Time.deltaTime * 200);
		}
		else
		{
			heliWings.transform.Rotate (Vector3.down, Time.deltaTime * 700);
		}
	}
}
