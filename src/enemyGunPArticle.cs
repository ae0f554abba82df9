/*
 * Plays an enemy's attack feedback on timers. From Start, a hurt sound repeats every 7 seconds
 * after a 3-second delay, and the blood overlay, when assigned, flashes on a 5-second cycle. Once
 * the Shooting animation state is enabled, Update schedules repeated muzzle particles with a
 * gunfire sound.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]

public class enemyGunPArticle : MonoBehaviour {
	//========particle==========
	public GameObject firePArticle; 
	public Transform fireParticlePos;
	public GameObject bloodImage;
	private AudioSource audioSource;
	public AudioClip SoundGunFireEnemy;
	public AudioClip playerHurtSound;
	private bool shooting = false;


	void  Start (){     
		if(audio)
		{audioSource = audio;};

		InvokeRepeating("playerHurt",3f,7f);

		if(bloodImage!=null)
		{
			bloodImage.SetActive(false);
			InvokeRepeating("OnScreenBlood",3f,5f);
		}
	}

	void Update () {


		if (animation != null && animation["Shooting"].enabled) 
		{
			print ("Shooting animation is playing.");
			if (IsInvoking("firePAr"))
				return;
			// Two schedules, offset by 2 seconds and each repeating every 3, give shots at 1.5,
			// 3.5, 4.5 and 6.5 seconds, and so on.
			InvokeRepeating("firePAr",1.5f,3f);
			InvokeRepeating("firePAr",3.5f,3f);
			if(shooting)return;
			shooting = true;
			if(!IsInvoking("OnScreenBlood"))
				InvokeRepeating("OnScreenBlood",3f,5f);
		}
	}
	public void playerHurt()
	{
		audioSource.PlayOneShot(playerHurtSound);
		
		if(playerHurtSound == null)
		{
			print ("player grunt Sound");
		}else
		{
			print ("player grunt ");
		}
	}


	public void firePAr ()
	{
		if (fireParticlePos != null && firePArticle != null) 
		{			
			GameObject newBullet = (GameObject)Instantiate(firePArticle,fireParticlePos.position,fireParticlePos.rotation);
			audioSource.PlayOneShot(SoundGunFireEnemy);
			// Each spawned particle is removed after 5 seconds.
			Destroy(newBullet,5f);
			
		}
	}
	//Play blood Animation
	private void OnScreenBlood ()
	{		
		if(bloodImage)
		{
			bloodImage.SetActive(true);
		}
		// The overlay is hidden 2 seconds later, so it shows for 2 of every 5 seconds.
		Invoke ("RemoveBloodOnScreen",2f);
	}
	private void RemoveBloodOnScreen ()
	{
		if(bloodImage)
		{
			bloodImage.SetActive(false);
		}
	}

}
