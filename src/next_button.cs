/*
 * Opens the stage after the last completed one by sending CompNo + 1 to the menu object.
 */
using System;

[System.Serializable]
public class next_button : UnityEngine.MonoBehaviour {
	public void OnClick ()
	{
		menu_ngui.Stobj.SendMessage(@"stage_select0", (UnityEngine.PlayerPrefs.GetInt(@"CompNo") + 1).ToString(), UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}
