using System;
using UnityEngine;

/// <summary>
/// The stage object's script. Its statics are what the stage's scripts reach: the stage object,
/// the player and the camera, and the game-over and invincibility flags.
/// </summary>
[Serializable]
public class GameState : MonoBehaviour {
	public static GameObject Stobj;
	public static GameObject _player;
	public static GameObject _kamera;
	public static bool gameovera;
	public static bool muteki_boo;
	public GameObject player;
	public GameObject kamera;
	
	public virtual void Main () {
		Stobj = transform.gameObject;
		_player = player;
		_kamera = kamera;
	}
}
