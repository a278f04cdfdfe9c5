/*
 * Sets up a menu stage icon whose object name is its stage number.
 */
using System;

[System.Serializable]
public class stage_del : UnityEngine.MonoBehaviour {
	public UILabel label = null;
	
	public UISprite splite = null;
	
	public bool Boss = false;
	
	public void Start ()
	{
		// With CompNo 3, stage 4 stays and stage 5 is destroyed.
		if (UnityEngine.PlayerPrefs.GetInt(@"CompNo") + 1 < System.Int32.Parse(transform.name))
		{
			Destroy(gameObject);
		}
		else
		{
			if (UnityEngine.Application.systemLanguage.ToString() == "Japanese")
			{
				splite.spriteName = "StageNo_ja";
			}
			else
			{
				splite.spriteName = "StageNo";
			}
			// Boss overrides the language sprite and hides the percentage.
			if (Boss)
			{
				splite.spriteName = "BossNo";
				label.text = string.Empty;
			}
			else
			{
				label.text = menu_ngui.vezi_papper[System.Int32.Parse(transform.name)] + "%";
			}
		}
	}
}
