using UnityEngine;

public class menu_button : MonoBehaviour {

	/// <summary>
	/// Forwards to GameState.Stobj; nothing happens if no receiver handles menu_button2.
	/// </summary>
	void  OnClick (){
	GameState.Stobj.SendMessage("menu_button2", SendMessageOptions.DontRequireReceiver);
	}
	
}
