/*
 * Uses the same timed firing as BicGun but always to one side. Each interval it moves to
 * positionX, spawns a bullet there and pushes it with AddFor. Any parent tag other than "Untagged"
 * zeroes the timer.
 */
using System;
using UnityEngine;

[Serializable]
public class BicGunMonkey : MonoBehaviour {
	public GameObject bullet;
	public float interval = 1f;
	public float positionX;
	public Vector3 AddFor;
	private GameObject clone;
	private float time_update = 0.02f;
	
	public virtual void Update () {
		switch (transform.parent.gameObject.tag) {
		case "Untagged":
			time_update += Time.deltaTime;
			if (time_update >= interval) {
				time_update -= interval;
				Vector3 _localPosition = transform.localPosition;
				_localPosition.x = positionX;
				transform.localPosition = _localPosition;
				clone = (GameObject)Instantiate(bullet,transform.position,transform.rotation);
				clone.collider.rigidbody.AddForce(AddFor);
			}
			break;
		
		default:
			time_update = 0;
			break;
		}
	}
	
	public virtual void Main () {}
}
