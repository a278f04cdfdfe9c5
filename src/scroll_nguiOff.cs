/*
 * On click, asks the menu object to run scroll_nguiOff.
 */
using System;

[System.Serializable]
public class scroll_nguiOff : UnityEngine.MonoBehaviour {
	public void OnClick ()
	{
		menu_ngui.Stobj.SendMessage(@"scroll_nguiOff", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}
