using Boo.Lang.Runtime;


using System;

[System.Serializable]
public class rigid_exp_eff : UnityEngine.MonoBehaviour {
	public rigid_exp_eff ()
	{
	}
	
	public void OnTriggerEnter (UnityEngine.Collider other)
	{
		string tag = other.tag;
		// Only objects tagged Enemy react. The hit position goes along so the enemy knows where
		// the blast came from.
		if (object.Equals(tag, @"Enemy"))
		{
			((UnityEngine.Component)other).gameObject.SendMessage(@"enemy_dead", ((UnityEngine.Component)this).transform.position, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
}
