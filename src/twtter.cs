/*
 * On click, opens the browser at a tweet-composing address whose text is an escaped message chosen
 * by whether the system language is Japanese.
 */
using System;
using UnityEngine;

[Serializable]
public class twtter : MonoBehaviour
{
	public virtual void OnClick()
	{
		var str = "https://twitter.com/intent/tweet?&text={0}";
		string url = null;
		if (Application.systemLanguage.ToString() == "Japanese")
		{
			url = string.Format(str, WWW.EscapeURL("かぼちゃの王子様 http://game.example/PumpkinPrince/"));
		}
		else
		{
			url = string.Format(str, WWW.EscapeURL("PumpkinPrince http://game.example/PumpkinPrince/"));
		}
		Application.OpenURL(url);
	}
}
