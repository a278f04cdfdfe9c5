/*
 * A damage-tagged hit calls enemy_dead on Boss2, then switches this collider off for two seconds
 * to block repeat hits.
 */
using System.Collections;

using System;

[System.Serializable]
public class snail_dead_collider : UnityEngine.MonoBehaviour {
	public Boss2 Boss2 = null;
	
	public IEnumerator OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.gameObject.tag == "damage")
		{
			Boss2.enemy_dead();
			collider.enabled = false;
			yield return new UnityEngine.WaitForSeconds(2);
			collider.enabled = true;
		}
	}
}
