/*
 * Draws three stacked, full-width IMGUI buttons that hide, show or refresh the ad through the
 * static AdMobManager.instance.
 */
using UnityEngine;

/// <summary>
/// 静的メソッドへのアクセスサンプル
/// </summary>
[System.Serializable]
public class Sample : MonoBehaviour {

	public virtual void	OnGUI () {
		// Cnt++ puts the rows at y 0, 100 and 200, each 100 pixels tall.
		int		Cnt = 0;
		float	x = 0;
		
		if (GUI.Button(new Rect(x, Cnt++ * 100, Screen.width, 100) , "Hide Ad"))	 {
			AdMobManager.instance.hide();
		}
		
		x = 0;
		if (GUI.Button(new Rect(x, Cnt++ * 100, Screen.width, 100) , "Show Ad"))	 {
			AdMobManager.instance.show();
		}
		
		x = 0;
		if (GUI.Button(new Rect(x, Cnt++ * 100, Screen.width, 100) , "Refresh Ad"))	 {
			AdMobManager.instance.refresh();
		}
		
	}

	public virtual void Main () {}
}
