/*
 * Boss that rests at its start position until HitOnTrigger launches it upward; it then falls under
 * scaled gravity. On landing, Nomuteki disables attackMode for interval seconds. Update advances
 * in steps of at least 0.02 seconds, pins z and moves only vertically by velocity.y.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Boss0 : MonoBehaviour {
	public GameObject St_BossFlag;
	public GameObject attackMode;
	private Vector3 _StartPosition;
	public float jumpSpeed = 16;
	public float jump_gravity;
	public float interval = 2f;
	private Vector3 play_posi;
	private float defaultZ;
	private Vector3 velocity;
	private Vector3 movement = Vector3.zero;
	private Boolean muteki;
	private Boolean muteki_interval;
	private float time_update = 0.02f;
	
	public virtual void Start () {
		_StartPosition = transform.position;
		defaultZ = transform.position.z;
	}
	
	public virtual void Update () {
		time_update += Time.deltaTime;
		if (time_update >= 0.02f) {
			time_update -= 0.02f;
			Vector3 _position = transform.position;
			_position.z = defaultZ;
			transform.position = _position;
			movement = Vector3.zero;
			movement.y += velocity.y;
			// Gravity acts only while muteki is set. With a gravity of -9.81, a 0.02-second frame
			// and jump_gravity 1, velocity.y drops by about 0.196 per step.
			if(muteki) velocity.y += Physics.gravity.y * Time.deltaTime * jump_gravity;
			// Landing is being within 0.1 of the start, or below it, while not rising. Repeat calls
			// while resting do nothing because Nomuteki checks muteki_interval.
			if((Vector3.Distance(_StartPosition, transform.position) < 0.1f || transform.position.y < _StartPosition.y)&& movement.y <= 0) StartCoroutine(Nomuteki());
			movement = movement / 1f;
			movement *= Time.deltaTime;
			transform.position = transform.position + movement;
		}
		
	}
	
	public virtual void enemy_dead () {
		St_BossFlag.SendMessage("BossHitKan",transform.gameObject,SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void HitOnTrigger () {
		// muteki_interval stays set until Nomuteki runs, so hits during a jump do not relaunch. On
		// the step after a launch, movement.y equals jumpSpeed, so the landing check fails even
		// though the boss is still at its start.
		if(!muteki_interval) {
			velocity.y = jumpSpeed;
			muteki_interval = true;
			muteki = true;
		}
	}
	
	/// <summary>
	/// Clears the jump state and zeroes velocity, then hides attackMode for interval seconds before
	/// activating it again.
	/// </summary>
	public virtual IEnumerator Nomuteki () {
		if(muteki_interval) {
			muteki_interval = false;
			muteki = false;
			velocity.y = 0;
			attackMode.SetActiveRecursively(false);
			yield return new WaitForSeconds (interval);
			attackMode.SetActiveRecursively(true);
		}
	}
	
	public virtual void visible_off () {
		DisableParentEnemy();
	}
	
	public virtual void DisableParentEnemy () {
		gameObject.transform.parent.gameObject.SendMessage("enemy_off",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main () {}
}
