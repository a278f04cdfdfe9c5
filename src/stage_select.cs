/*
 * On click, asks the menu object to run scroll_nguiOn.
 */
using System;

[System.Serializable]
public class stage_select : UnityEngine.MonoBehaviour {
	public void OnClick ()
	{
		menu_ngui.Stobj.SendMessage(@"scroll_nguiOn", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}
