/*
 * Draws a health bar whose filled part scales with curHealth over maxHealth, and drains one point
 * each frame through AddjustCurrentHealth, which clamps health and resizes the bar.
 */
using UnityEngine;

public class PlayerHealth2 : MonoBehaviour {

	public int maxHealth = 100;
	public int curHealth = 100;
	
	public Texture2D bgImage, fgImage;
	public float healthBarLength;

	void Start () {
		healthBarLength = Screen.width / 4;
	}

	void Update () {
		AddjustCurrentHealth(-1);
	}

	//draws GUI boxes
	void OnGUI()
	{
		GUI.BeginGroup(new Rect(0, 0, healthBarLength, 32));
		GUI.Box (new Rect (0,0,healthBarLength,32), bgImage);
		GUI.BeginGroup (new Rect (0, 0, (float)curHealth / maxHealth * healthBarLength, 32));
		GUI.Box (new Rect (0,0,healthBarLength,32), fgImage);
		GUI.EndGroup ();
		GUI.EndGroup ();
	}
//adjusts current health, to changes exisitng health bar
	public void AddjustCurrentHealth(int adj)
	{
		curHealth += adj;
		if (curHealth < 0)
			curHealth = 0;
		if (curHealth > maxHealth)
			curHealth = maxHealth;
		
		if (maxHealth < 1)
			maxHealth = 1;

		// Screen.width / 4 is integer division, so a 1023-pixel-wide screen gives 255 before the
		// health fraction scales it.
		healthBarLength = Screen.width / 4 * ((float)curHealth / maxHealth);
	}
}
