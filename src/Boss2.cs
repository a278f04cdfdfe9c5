/*
 * Patrols between two marker points with the same stepping and MoveSkin easing as Boss1, but never
 * rotates the model. A hit only notifies St_BossFlag and calls tenmetu.onenabled; movement and the
 * collider are left alone.
 */
using System;
using UnityEngine;

[Serializable]
public class Boss2 : MonoBehaviour {
	public float hit_interval = 2f;
	public float M_skin;
	public float forwardSpeed = 4;
	public float backwardSpeed = 4;
	public GameObject pingleft;
	public GameObject pingright;
	public GameObject St_BossFlag;
	public tenmetu tenmetu;
	private Vector3 _pingleft;
	private Vector3 _pingright;
	private Vector3 _ping_goal;
	private Vector3 rvec;
	private Vector3 play_posi;
	private float MoveSkin;
	private Boolean move_stop;
	private float defaultZ;
	private Vector3 velocity;
	private int r_int = 180;
	private int r_boo = 3;
	private Boolean r_interval;
	private int rotate_int;
	private Vector3 movement = Vector3.zero;
	private Boolean MoveStop;
	private float time_update = 0.02f;
	
	public virtual void Start () {
		_pingleft = pingleft.transform.position;
		_pingright = pingright.transform.position;
		Destroy(pingleft);
		Destroy(pingright);
		defaultZ = transform.position.z;
	}
	
	public virtual void Update () {
		time_update += Time.deltaTime;
		if (time_update >= 0.02f) {
			time_update -= 0.02f;
			switch(r_boo){
			case 1:
			_ping_goal = _pingleft;
			break;
			case 3:
			_ping_goal = _pingright;
			break;
			}
			Vector3 _position = transform.position;
			_position.z = defaultZ;
			transform.position = _position;
			movement = Vector3.zero;
			play_posi = (_ping_goal - transform.position).normalized;
			// A play_posi.x of exactly 0 takes the first branch, so MoveSkin keeps rising while
			// the boss is level with its goal.
			if(play_posi.x >= 0) {
				if(MoveSkin < 1) MoveSkin += M_skin;
				else MoveSkin = 1;
			}else if(play_posi.x <= 0) {
				if(MoveSkin > -1) MoveSkin -= M_skin;
				else MoveSkin = -1;
			}
			if(move_stop == true) {
				if(Mathf.Abs(MoveSkin) <= 0.1f) MoveSkin = 0;
				else if(MoveSkin > 0) MoveSkin -= M_skin;
				else if(MoveSkin < 0) MoveSkin += M_skin;
			}
			if(MoveSkin >= 0) movement = Vector3.right * forwardSpeed * MoveSkin;
			else movement = Vector3.right * backwardSpeed * MoveSkin;
			movement.y += velocity.y;
			movement *= Time.deltaTime;
			if(!MoveStop) transform.position = transform.position + movement;
			else if(transform.position.y <= 4) {
				Vector3 __position = transform.position;
				__position.y += 0.02f;
				transform.position = __position;
			}
			// r_interval is never set here, so r_boo switches on the first step where MoveSkin's
			// sign disagrees with it. The goal moves to the other marker on the following step.
			if(!r_interval) {
				if (MoveSkin > 0){
					if (r_boo == 3) {}
					else {
						r_boo = 3;
						r_int = 0;
					};
				}else if (MoveSkin < 0){
					if (r_boo == 1) return;
					else {
						r_boo = 1;
						r_int = 0;
					};
				};
			}
		}
	}
	
	public virtual void enemy_dead () {
		St_BossFlag.SendMessage("BossHitKan",transform.gameObject,SendMessageOptions.DontRequireReceiver);
		tenmetu.onenabled();
	}
	
	/// <summary>
	/// Clears MoveStop, aims at the left marker and re-enables the collider; animationFalse is the
	/// counterpart that disables the collider.
	/// </summary>
	public virtual void animationComp () {
		r_boo = 1;
		MoveStop = false;
		collider.enabled = true;
	}
	
	public virtual void animationFalse () {
		collider.enabled = false;
	}
	
	public virtual void visible_off () {
		DisableParentEnemy();
	}
	
	public virtual void DisableParentEnemy () {
		// DontRequireReceiver lets the message go unhandled without an error if the parent has no
		// enemy_off method.
		gameObject.transform.parent.gameObject.SendMessage("enemy_off",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main () {}
}
