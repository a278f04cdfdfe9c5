using System;
using UnityEngine;

/// <summary>
/// The player's controller. Other scripts ask it only which way the player faces.
/// </summary>
[Serializable]
public class SidescrollControl : MonoBehaviour {
	/// <summary>
	/// 3 while the player faces right, 1 while it is turned 180 degrees about y to face left.
	/// </summary>
	public virtual int PlayerDir () {
		if (transform.rotation.eulerAngles.y == 180) return 1;
		return 3;
	}
	
	public virtual void Main () {}
}
