/*
 * A damage or enemy_damage hit disables this trigger and plays the object's animation.
 */
using System;

[System.Serializable]
public class stage3_3 : UnityEngine.MonoBehaviour {
	public void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.tag == "enemy_damage" || other.tag == @"damage")
		{
			collider.enabled = false;
			animation.Play();
		}
	}
}
