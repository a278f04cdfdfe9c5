/*
 * A trigger volume that sends DirChange to each entering object tagged Enemy; an Enemy with no
 * DirChange handler is left unchanged.
 */
using UnityEngine;

/// <summary>
/// ボス４用の小道具
/// </summary>
[System.Serializable]
public class Boss4Change : MonoBehaviour {
	public virtual void OnTriggerEnter( Collider other ){
		if(other.gameObject.tag=="Enemy")other.gameObject.SendMessage("DirChange",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){
	}
}
