/*
 * When the object named attack_coli enters this trigger, sends BossSnailHit to the player.
 */
using System;

[System.Serializable]
public class snail_collider : UnityEngine.MonoBehaviour {
	public void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.gameObject.name == "attack_coli")
		{
			GameState._player.SendMessage(@"BossSnailHit", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
}
