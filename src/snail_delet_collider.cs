/*
 * Destroys any rigidbody-tagged object entering this trigger.
 */
using System;

[System.Serializable]
public class snail_delet_collider : UnityEngine.MonoBehaviour {
	public void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.gameObject.tag == "rigidbody")
		{
			Destroy(other.gameObject);
		}
	}
}
