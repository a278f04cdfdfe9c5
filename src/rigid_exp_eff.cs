/*
 * Tells any Enemy-tagged collider entering this trigger to die, passing this object's position.
 */
using System;

[System.Serializable]
public class rigid_exp_eff : UnityEngine.MonoBehaviour {
	public void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.tag == @"Enemy")
		{
			other.gameObject.SendMessage(@"enemy_dead", transform.position, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
}
