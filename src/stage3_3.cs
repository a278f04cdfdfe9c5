using Boo.Lang.Runtime;


using System;

[System.Serializable]
public class stage3_3 : UnityEngine.MonoBehaviour {
	public stage3_3 ()
	{
	}
	
	public void OnTriggerEnter (UnityEngine.Collider other)
	{
		// Disabling the collider first makes the animation play once, not on every later contact.
		if (object.Equals(((UnityEngine.Component)other).tag, "enemy_damage") || object.Equals(((UnityEngine.Component)other).tag, @"damage"))
		{
			((UnityEngine.Component)this).collider.enabled = false;
			((UnityEngine.Component)this).animation.Play();
		}
	}
}
