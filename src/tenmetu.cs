using System;
using UnityEngine;

/// <summary>
/// Blinking. It rests until switched on; then it switches render off and on every interval
/// seconds, and after time seconds leaves render shown and switches itself off.
/// </summary>
[Serializable]
public class tenmetu : MonoBehaviour {
	public GameObject render;
	public float interval = 0.1f;
	public float time = 1f;
	private float time_update;
	private float blink_update;
	
	public virtual void onenabled () {
		enabled = true;
	}
	
	public virtual void OnEnable () {
		time_update = 0;
		blink_update = 0;
	}
	
	public virtual void Update () {
		time_update += Time.deltaTime;
		blink_update += Time.deltaTime;
		if (time_update >= time) {
			render.SetActiveRecursively(true);
			enabled = false;
		} else if (blink_update >= interval) {
			blink_update -= interval;
			render.SetActiveRecursively(!render.active);
		}
	}
	
	public virtual void Main () {
		enabled = false;
	}
}
