/*
 * Fires a bullet prefab every interval seconds while its parent is "Untagged", and pushes it with
 * AddFor. Unless PlayerDir returns 3, the spawn offset and the horizontal force are mirrored. Any
 * other parent tag resets the timer.
 */
using System;
using UnityEngine;

[Serializable]
public class BicGun : MonoBehaviour {
	public GameObject bullet;
	public SidescrollControl Psc;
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
				// Subtracting keeps the overshoot: an interval of 1 and a time of 1.03 leave 0.03.
				// At most one bullet fires per frame.
				time_update -= interval;
				if(Psc.PlayerDir() == 3){
					Vector3 _localPosition = transform.localPosition;
					_localPosition.x = positionX;
					transform.localPosition = _localPosition;
					clone = (GameObject)Instantiate(bullet,transform.position,transform.rotation);
					clone.collider.rigidbody.AddForce(AddFor);
				}else{
					Vector3 __localPosition = transform.localPosition;
					__localPosition.x = positionX * -1;
					transform.localPosition = __localPosition;
					clone = (GameObject)Instantiate(bullet,transform.position,transform.rotation);
					// The mirrored force negates x and sets z to 0 instead of AddFor.z.
					clone.collider.rigidbody.AddForce(new Vector3(AddFor.x * -1,AddFor.y,0));
				}
			}
			break;
		
		default:
			time_update = 0;
			break;
		}
	}
	
	public virtual void Main () {}
}
