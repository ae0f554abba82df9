/*
 * Plays loading sounds, hides its parent when the loading animation ends, and counts finished runs
 * so that Start can hide the screen again.
 */
using UnityEngine;

public class LoadingTimer : MonoBehaviour {

	public GameObject SoundObj;
	public AudioClip otherClip;
	AudioSource audio;

	/// <summary>
	/// Static, so the count survives scene loads; Start hides the parent only when the count is
	/// exactly 1.
	/// </summary>
	public static int iterator = 0;
	// Use this for initialization
	void Start () {
		if (iterator == 1) {
			transform.parent.gameObject.SetActive (false);
		}
	}
	
	public void Play1Sound(){
		audio = GetComponent<AudioSource>();
		audio.Play ();
			}

	public void Play2Sound(){
		// Needs Play1Sound to run first, since that call fetches the AudioSource.
		audio.volume = 0.5F;
		audio.clip = otherClip;
		audio.Play ();
	}


	public void EndAnimation(){
		transform.parent.gameObject.SetActive (false);
		SoundObj.SetActive (true);
		iterator++;
	}

	void SoundPlay (){
		DontDestroyOnLoad (SoundObj);
		if (!SoundObj.audio.isPlaying) {
			SoundObj.audio.Play();
		}
		SoundObj.audio.loop = true;
		MainMenu.volumeVal = SoundObj.audio.volume;
		GameObject.Find ("planeSound").audio.PlayDelayed (2.8F);
		GameObject.Find ("planeSound2").audio.PlayDelayed (3.1F);
	}
}
