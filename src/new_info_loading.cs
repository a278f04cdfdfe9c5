/*
 * Downloads a text index and, unless its title entry matches the stored gametitle, fetches a
 * language-specific image, pauses time and draws it through OnGUI. Any download failure, short
 * index or title match sends new_info_loading_end to the parent instead. The index entries stay in
 * str so the two button handlers can choose links by language or device.
 */
using System.Collections;

using System;

[System.Serializable]
public class new_info_loading : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject new_info_loading_img = null;
	
	public UnityEngine.GameObject ngui_button = null;
	
	private UnityEngine.Texture2D texture = null;
	
	private float t_height = 0;
	
	private float t_width = 0;
	
	private float posiX = 0;
	
	private float posiY = 0;
	
	private string[] str = null;
	
	private string url = null;
	
	public new_info_loading ()
	{
		str = new string[10] ;
	}
	
	public IEnumerator Start ()
	{
		// Keeps OnGUI from drawing before a texture exists.
		enabled = false;
		new_info_loading_img.SetActiveRecursively(true);
		UnityEngine.WWW dl;
		dl = new UnityEngine.WWW("http://news.example/_new/index.txt");
		yield return dl;
		if (!(string.IsNullOrEmpty(dl.error)))
		{
			transform.parent.gameObject.SendMessage(@"new_info_loading_end", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			// Entries 1 and 2 hold image URLs, 3, 4 and 7 download URLs, 5 and 6 demo URLs, and 8
			// the title.
			string[] data = dl.text.Split('\n');
			if (data.Length <= 1)
			{
				transform.parent.gameObject.SendMessage(@"new_info_loading_end", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				if (UnityEngine.PlayerPrefs.GetString(@"gametitle") == data[8])
				{
					transform.parent.gameObject.SendMessage(@"new_info_loading_end", UnityEngine.SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					UnityEngine.WWW img = null;
					if (UnityEngine.Application.systemLanguage.ToString() == "Japanese")
					{
						img = new UnityEngine.WWW(data[2]);
					}
					else
					{
						img = new UnityEngine.WWW(data[1]);
					}
					yield return img;
					if (!(string.IsNullOrEmpty(img.error)))
					{
						transform.parent.gameObject.SendMessage(@"new_info_loading_end", UnityEngine.SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						enabled = true;
						texture = img.texture;
						// The image is a square 70% of screen height, 5% in from the left and
						// centred vertically: a 1000x600 screen gives 420x420 at (50, 90).
						t_height = UnityEngine.Screen.height * 0.7f;
						t_width = t_height;
						posiX = UnityEngine.Screen.width * 0.05f;
						posiY = UnityEngine.Screen.height / 2 - t_height / 2;
						str = data;
						UnityEngine.Time.timeScale = 0f;
					}
				}
			}
		}
		// Runs on every path, so the loading image is hidden and the buttons shown whether or not
		// the panel appears.
		new_info_loading_img.SetActiveRecursively(false);
		ngui_button.SetActiveRecursively(true);
	}
	
	public void OnGUI ()
	{
		UnityEngine.GUI.depth = 1;
		UnityEngine.Rect posi_siz = new UnityEngine.Rect(posiX, posiY, t_width, t_height);
		UnityEngine.GUI.DrawTexture(posi_siz, texture);
	}
	
	public void new_info_demo ()
	{
		// Entry 6 serves Japanese, entry 5 every other language.
		if (UnityEngine.Application.systemLanguage.ToString() == "Japanese")
		{
			url = str[6];
		}
		else
		{
			url = str[5];
		}
		UnityEngine.Application.OpenURL(url);
	}
	
	public void new_info_download ()
	{
		// prefas stores 1 for Android and 2 otherwise; 0, the default for an unset key, picks
		// entry 7.
		if (UnityEngine.PlayerPrefs.GetInt(@"device") == 0)
		{
			url = str[7];
		}
		else if (UnityEngine.PlayerPrefs.GetInt(@"device") == 1)
		{
			url = str[3];
		}
		else if (UnityEngine.PlayerPrefs.GetInt(@"device") == 2)
		{
			url = str[4];
		}
		UnityEngine.Application.OpenURL(url);
	}
}
