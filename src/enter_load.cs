/*
 * Clicking passes this object's name to the stage_select0 handler on menu_ngui.Stobj.
 */
using UnityEngine;

public class enter_load : MonoBehaviour {

	void  OnClick (){
	menu_ngui.Stobj.SendMessage("stage_select0",transform.name , SendMessageOptions.DontRequireReceiver);
	}
	
}
