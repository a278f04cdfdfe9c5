/*
 * A component whose camera-turn methods and Main have empty bodies, doing nothing.
 */
using UnityEngine;

[System.Serializable]
public class Boss3_MoveTruen : MonoBehaviour{
	public virtual void CameraMoveTurnReturn(){
	}

	public virtual void CameraMoveTurnReturnComp(){
	}

	public virtual void Main(){
	}
}
