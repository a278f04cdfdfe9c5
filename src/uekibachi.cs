/*
 * Hides obj until a collision, which plays the animation, disables the collider, destroys the
 * other object, then a second later shows obj and requests FlowerBgm.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class uekibachi : MonoBehaviour
{
	public GameObject obj;

	public AudioClip FlowerBgm;

	private bool KindInBoo;

	public virtual void OnEnable()
	{
		// Once a collision has happened, being enabled again no longer hides obj.
		if (!KindInBoo)
		{
			obj.SetActiveRecursively(false);
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		animation.Play();
		collider.enabled = false;
		KindInBoo = true;
		UnityEngine.Object.Destroy(collision.gameObject);
		yield return new WaitForSeconds(1f);
		obj.SetActiveRecursively(true);
		GameState.Stobj.SendMessage("OneShotBgm", FlowerBgm, SendMessageOptions.DontRequireReceiver);
	}
}
