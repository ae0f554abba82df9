using UnityEngine;

/// <summary>
/// On every enemy. A shot that hits it counts once and destroys the enemy.
/// </summary>
public class Hit_Body : MonoBehaviour {

	/// <summary>
	/// Static, so GameManeger can read it; reset when a level starts.
	/// </summary>
	public static int enemyHitCount;

	public void Hit () {
		enemyHitCount++;
		Destroy(gameObject);
	}
}
