/*
 * Shows an info panel at most once per 48 hours. Start compares the saved tick count with now.
 * When the panel is due, it localizes sprites, shows the panel and a blocking collider, and hides
 * the ad after 0.1 s. It then saves the new time; otherwise it destroys itself.
 * new_info_loading_end undoes this, restores timeScale and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class new_info : MonoBehaviour {

	public   static  GameObject Stobj;
	public GameObject new_info_loading;
	public GameObject block_collider;
	public UISprite demo;
	public UISprite download;
	// Use this for initialization
	public static string[] str = new string[10];
	IEnumerator  Start (){
	long ticks = System.Convert.ToInt64(PlayerPrefs.GetString("datetime"));
	print(ticks*0.1f);
	// Ticks are 100 ns, so dividing by 10,000,000 gives seconds; 60*2*24*60 is 172,800 s, or 48
	// hours.
	if((System.DateTime.Now.Ticks-ticks)/10000000 >= (60*2)*24*60){
	if(Application.systemLanguage.ToString()=="Japanese"){
	demo.spriteName="demo_movie";
	download.spriteName="download";
	}else{
	demo.spriteName="demo_movie_en";
	download.spriteName="download_en";
	}
	block_collider.SetActiveRecursively(true);
	new_info_loading.SetActiveRecursively(true);
	yield return new WaitForSeconds(0.1f);
	try{
	AdMobManager.instance.hide();
	}catch(System.Exception ex){}

	// The timestamp is refreshed only when the panel is shown.
	PlayerPrefs.SetString("datetime",System.DateTime.Now.Ticks.ToString());
	PlayerPrefs.Save();
	} else {
	Destroy(gameObject);
	}
	}

	void  new_info_loading_end (){
	try{
	AdMobManager.instance.show();
	}catch(System.Exception ex){}
	block_collider.SetActiveRecursively(false);
	Time.timeScale=1;
	Destroy(gameObject);
	}

	void  Main (){
	Stobj = transform.gameObject;
	}
	
}
