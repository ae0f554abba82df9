using UnityEngine;

/// <summary>
/// On every helicopter. Each shot at the player sets hitCountVal to its damage and back to 0, so
/// GameManeger.SetScaleX, which acts only on a change, takes each shot once.
/// </summary>
public class heliFiring : MonoBehaviour {

	public static float hitCountVal;
	public float damage = 0.1f;
	public float fireRate = 2f;

	void Start () {
		InvokeRepeating("Fire", fireRate, fireRate);
	}

	void Fire () {
		hitCountVal = damage;
		Invoke("Reload", 0.1f);
	}

	void Reload () {
		hitCountVal = 0;
	}
}
