/*
 * On first run, detected by prefs_data still being 0, seeds the saved preferences: install time in
 * ticks, the configured game title, a device code of 1 for Android or 2 otherwise, zero completed
 * stages, and zeroed vezi_papper and TutoCount slots, then saves. Later runs leave them untouched.
 */
using System;

[System.Serializable]
public class prefas : UnityEngine.MonoBehaviour {
	public string gametitle = null;
	
	public bool android = false;
	
	private int deviseint = 0;
	
	private int[] TutoCount = null;
	
	private int[] vezi_papper = null;
	
	public prefas ()
	{
		TutoCount = new int[6] ;
		vezi_papper = new int[50] ;
	}
	
	public void Start ()
	{
		if (UnityEngine.PlayerPrefs.GetInt(@"prefs_data") == 0)
		{
			UnityEngine.PlayerPrefs.SetInt(@"prefs_data", 1);
			UnityEngine.PlayerPrefs.SetString(@"datetime", System.DateTime.Now.Ticks.ToString());
			UnityEngine.PlayerPrefs.SetString(@"gametitle", gametitle);
			if (android)
			{
				deviseint = 1;
			}
			else
			{
				deviseint = 2;
			}
			UnityEngine.PlayerPrefs.SetInt(@"device", deviseint);
			UnityEngine.PlayerPrefs.SetInt(@"CompNo", 0);
			{
				for (int i = 0; i < vezi_papper.Length; i++)
				{
					UnityEngine.PlayerPrefs.SetInt("vezi_papper" + i, vezi_papper[i]);
				}
			}
			{
				for (int i = 0; i < TutoCount.Length; i++)
				{
					UnityEngine.PlayerPrefs.SetInt("TutoCount" + i, 0);
				}
			}
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
