/*
 * Plays a looping background track through the AudioSource held in main, and one-shot effects
 * through audio.PlayOneShot. When a track has an intro clip, the intro plays once while Update
 * stays enabled. Update polls until the intro stops, switches to the matching loop clip with
 * looping on, and then disables itself. Start and ClearUpBgm1 both begin this intro-then-loop
 * sequence. Main must run before Start, because only Main assigns main.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BGM : MonoBehaviour {
	AudioSource main;
	public AudioClip main_stage01_intro;
	public AudioClip main_stage01_loop;
	public AudioClip ClearUp_intro;
	public AudioClip ClearUp_loop;
	public AudioClip enemy_dead;
	public AudioClip player_damage;
	public AudioClip player_dead;
	public AudioClip player_catch;
	public AudioClip player_release;
	public AudioClip playerJamp;
	public AudioClip player_Run;
	public AudioClip GoalBgm;
	public AudioClip PlayerFall;
	public AudioClip VegetableGet;
	public AudioClip RigidPush;
	public AudioClip RigidFall;
	public AudioClip TimeSlip;
	public AudioClip Stamp;
	public AudioClip ExpBgm;

	private bool RigidPushBoo = false;

	/// <summary>
	/// With no intro, the loop starts at once and Update is switched off, since there is nothing to
	/// wait for.
	/// </summary>
	public virtual void Start () {
		if (main_stage01_intro == null){
			main.clip = main_stage01_loop;
			main.loop = true;
			main.Play();
			enabled = false;
		}
		else{
			main.clip = main_stage01_intro;
			main.Play();
		}
	}
	
	public virtual void Update () {
		// This also fires for a clip that is neither intro: whatever main holds is restarted with
		// looping on, for example after BGM_enabled1(true) follows BossDead1.
		if(!main.isPlaying) {
			if (main.clip == main_stage01_intro) main.clip = main_stage01_loop;
			if (main.clip == ClearUp_intro) main.clip = ClearUp_loop;
			main.loop = true;
			main.Play();
			enabled = false;
		}
	}
	
	public virtual void BGM_enabled1 (Boolean boo) {
			this.enabled = boo; 
	}
	
	public virtual void OneShotBgm (AudioClip bgm) {
		audio.PlayOneShot(bgm);
	}
	public virtual void bgm_on1 (){
	}
	
	public virtual void bgm_off1 (){
		
	}
	public virtual void damage_bgm (){
		audio.PlayOneShot(player_damage);
	}
	public virtual void Pdead_bgm (){
		audio.PlayOneShot(player_dead);
	}
	
	public virtual void PlayerFall_BGM (){
		audio.PlayOneShot(PlayerFall);
	}
	public virtual void catch_BGM (){
		audio.PlayOneShot(player_catch);
	}
	public virtual void release_BGM (){
		audio.PlayOneShot(player_release);
	}
	
	public virtual void PlayerRun_BGM1 (){
		audio.PlayOneShot(player_Run);
	}
	
	public virtual void player_jumpBgm1 (){
		audio.PlayOneShot(playerJamp);
	}
	public virtual void Jump_hit (){
		audio.PlayOneShot(enemy_dead);
	}
	public virtual void ExpKan (){
		audio.PlayOneShot(ExpBgm);
	}
	
	/// <summary>
	/// The body runs only when enumerated, such as through StartCoroutine. RigidPushBoo blocks
	/// further "iwa" pushes for 0.25 seconds so the clip does not stack. Any other string plays
	/// nothing.
	/// </summary>
	public virtual IEnumerator RigidPush_BGM1 (string str) {
		if(RigidPushBoo == false) {
			switch(str){
			case "iwa":
			audio.PlayOneShot(RigidPush);
			RigidPushBoo = true;
			yield return new WaitForSeconds(0.25f);
			RigidPushBoo = false;
			break;
			}
		}
	}
	public virtual void RigidFall_BGM1 (string str){
		switch(str){
		case "iwa":
		audio.PlayOneShot(RigidFall);
		break;
		case "rigid_exp":
		audio.PlayOneShot(RigidFall);
		break;
		}
	}
	public virtual void VegetableGet_BGM1 (){
		audio.PlayOneShot(VegetableGet);
	}
	public virtual void TimeSlip_Bgm1 (){
		audio.PlayOneShot(TimeSlip);
	}
	public virtual void Stamp_BGM1 (){
		audio.PlayOneShot(Stamp);
	}
	
	public virtual void GoalBgm1 () {
		// Update is disabled before main stops, because otherwise its not-playing check would
		// restart the stopped track on the next frame.
		enabled = false;
		main.Stop();

		audio.PlayOneShot (GoalBgm); 
	}
	
	public virtual void BossDead1 () {
		main.Stop();
		enabled = false;
	}
	
	public virtual void ClearUpBgm1 () {
		if (ClearUp_intro == null) {
			main.clip = ClearUp_loop;
			main.loop = true;
			main.Play();
			enabled = false;
		} else {
			enabled = true;
			main.clip = ClearUp_intro;
			main.Play();
			// Looping is cleared because the previous loop clip left it on; the intro must end so
			// Update can switch to ClearUp_loop.
			main.loop = false;
		}
	}
	
	public virtual void Main () {
		main = GetComponent(typeof(AudioSource))as AudioSource;
	}
}
