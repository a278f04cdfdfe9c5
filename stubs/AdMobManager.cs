// Stand-in for the ad plugin's AdMobManager: no ads are served. It keeps whether the ad shows and prints each call.
using UnityEngine;

public class AdMobManager {
	public static AdMobManager instance = new AdMobManager();
	public bool shown = true;

	public void hide () { shown = false; Engine.Log("ad: hide"); }
	public void show () { shown = true; Engine.Log("ad: show"); }
	public void refresh () { Engine.Log("ad: refresh"); }
}
