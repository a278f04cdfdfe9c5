/*
 * On click, forwards repeat_button2 to the game-state object.
 */
using System;

[System.Serializable]
public class repeat_button : UnityEngine.MonoBehaviour {
	public void OnClick ()
	{
		GameState.Stobj.SendMessage(@"repeat_button2", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}
