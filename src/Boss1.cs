/*
 * Boss that patrols between two marker points, turns at each end and pauses after a hit. Start
 * stores the markers' positions and destroys the markers. Each step picks a goal from r_boo and
 * eases MoveSkin toward +1 or -1 by M_skin, depending on the goal's side. It then moves by
 * MoveSkin times the speed. r_boo flips only once MoveSkin changes sign, so the boss overshoots a
 * marker by its braking distance.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Boss1 : MonoBehaviour {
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
			if(play_posi.x >= 0) {
				// MoveSkin can pass 1 by up to M_skin before it is clamped: 0.95 plus 0.1 gives
				// 1.05, which is set to 1 on the next step. The same holds at -1.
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
			// While MoveStop is set, the boss stays in place horizontally and rises 0.02 per step
			// until y exceeds 4.
			if(!MoveStop) transform.position = transform.position + movement;
			else if(transform.position.y <= 4) {
				Vector3 __position = transform.position;
				__position.y += 0.02f;
				transform.position = __position;
			}
			// r_interval blocks a new turn until the current one ends. r_int starts at 180, so no
			// turn happens at spawn.
			if(!r_interval) {
				if (MoveSkin > 0){
					if (r_boo == 3) {}
					else {
						r_boo = 3;
						r_int = 0;
					};
				}else if (MoveSkin < 0){
					if (r_boo == 1) {}
					else {
						r_boo = 1;
						r_int = 0;
					};
				};
			};
			switch(r_boo){
			case 1:
				// A full turn is 20 steps of 9 degrees.
				if(r_int < 180){
					r_interval = true;
					transform.Rotate(0, 9, 0);
					r_int = r_int + 9;
				}else if(r_int >= 180) {
					r_interval = false;
				}
				break;
			
			case 3:
				if(r_int < 180){
					r_interval = true;
					transform.Rotate(0, -9, 0);
					r_int = r_int + 9;
				}else if(r_int >= 180) {
					r_interval = false;
				}
				break;
			
			}
		}
	}
	
	/// <summary>
	/// Notifies St_BossFlag, calls tenmetu.onenabled, freezes movement and disables the collider
	/// for hit_interval seconds. It then restores the collider, aims at the left marker and plays
	/// the animation. Movement resumes only when animationComp clears MoveStop.
	/// </summary>
	public virtual IEnumerator enemy_dead () {
		
		St_BossFlag.SendMessage("BossHitKan",transform.gameObject,SendMessageOptions.DontRequireReceiver);
		tenmetu.onenabled();
		MoveStop = true;
		collider.enabled = false;
		
		yield return new WaitForSeconds (hit_interval);
		
		collider.enabled = true;
		r_boo = 1;
		
		animation.Play();
	}
	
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
		gameObject.transform.parent.gameObject.SendMessage("enemy_off",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main () {}
}
