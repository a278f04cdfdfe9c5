using UnityEngine;

[System.Serializable]
public class BlockBreak : MonoBehaviour {
	
	public virtual void OnTriggerEnter( Collider other ){
		if(other.tag=="enemy_damage"||other.tag=="damage" )	{
			// DontRequireReceiver lets the block break even when nothing on GameState.Stobj handles
			// CloudDustKan.
			GameState.Stobj.SendMessage("CloudDustKan",transform.position,SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		};
	}

	public virtual void Main () {}
};
