/*
 * Drives the main menu panels. Main stores this object in the static Stobj and loads vezi_papper
 * from PlayerPrefs, and Start then relies on both. Start picks localized sprites, sends
 * Stage_replace with the next stage number, hides the Next button once CompNo reaches 29, and
 * unlocks up to five locked groups from vezi_papper totals. The remaining handlers swap which
 * panels are active, and pausing freezes time and hides the ad banner.
 */
using UnityEngine;
using System.Collections;

public class menu_ngui : MonoBehaviour {

/////////////////////////////////////////////////////////////////////
	public   static  GameObject Stobj;
	public GameObject scroll_ngui;
	public GameObject main_ngui;
	public GameObject main_scroll;
	public GameObject loading_ngui;
/////ちょっとSNS　引数は　SNSオブジェクトーーーーーーーーーーーー　
	public   GameObject SNS;
	/// <summary>
	/// Static and shared, filled from keys "vezi_papper0" to "vezi_papper49".
	/// </summary>
	public static int[] vezi_papper = new int[50];
	public GameObject NextButton;
	public UISprite stagsecelect;
	public UISprite next;
	public UISprite LockSprite1;
	public UISprite LockSprite2;
	public UISprite LockSprite3;
	public UISprite LockSprite4;
	public UISprite LockSprite5;
	// Use this for initialization
	void  Start (){
	Screen.sleepTimeout  = -1;// スリープn状態にしない
	if(Application.systemLanguage.ToString()=="Japanese"){
	stagsecelect.spriteName="stage_select_ja";
	next.spriteName="next_button_ja";
	}else{
	stagsecelect.spriteName="stage_select";
	next.spriteName="next_button";
	}
	// PlayerPrefs.GetInt gives 0 for a missing key, so a fresh install sends 1; a CompNo of 4
	// sends 5.
	Stobj.SendMessage("Stage_replace",PlayerPrefs.GetInt("CompNo")+1, SendMessageOptions.DontRequireReceiver);
	if(PlayerPrefs.GetInt("CompNo")>=29)NextButton.SetActiveRecursively(false);
	// Each group sums four slots (1–4, 6–9, and so on, skipping every fifth). For example, four
	// entries of 100 reach 400, which hides the lock sprite and enables the parent's collider so
	// it can be clicked.
	if(vezi_papper[1]+vezi_papper[2]+vezi_papper[3]+vezi_papper[4]>=400){
	LockSprite1.enabled=false;
	LockSprite1.gameObject.transform.parent.gameObject.collider.enabled=true;
	}
	if(vezi_papper[6]+vezi_papper[7]+vezi_papper[8]+vezi_papper[9]>=400){
	LockSprite2.enabled=false;
	LockSprite2.gameObject.transform.parent.gameObject.collider.enabled=true;
	}
	if(vezi_papper[11]+vezi_papper[12]+vezi_papper[13]+vezi_papper[14]>=400){
	LockSprite3.enabled=false;
	LockSprite3.gameObject.transform.parent.gameObject.collider.enabled=true;
	}
	if(vezi_papper[16]+vezi_papper[17]+vezi_papper[18]+vezi_papper[19]>=400){
	LockSprite4.enabled=false;
	LockSprite4.gameObject.transform.parent.gameObject.collider.enabled=true;
	}
	if(vezi_papper[21]+vezi_papper[22]+vezi_papper[23]+vezi_papper[24]>=400){
	LockSprite5.enabled=false;
	LockSprite5.gameObject.transform.parent.gameObject.collider.enabled=true;
	}
	}
	
	/// <summary>
	/// Ad manager exceptions are swallowed on both paths.
	/// </summary>
	IEnumerator  OnApplicationPause(bool pause){
	if (pause) {
    //アプリケーションが通常の状態から非アクティブになる直前に呼ばれます
    try{
    AdMobManager.instance.hide();
    }catch(System.Exception ex){}
    Time.timeScale = 0;
    } else {
    //アプリケーションが非アクティブになった直後に呼ばれます
    Time.timeScale = 1;
    yield return new WaitForSeconds(0.5f);
    try{
    AdMobManager.instance.show();
    }catch(System.Exception ex){}
    }
	}

	/// <summary>
	/// Receives the clicked object's name from enter_load, shows only the loading panel, and
	/// forwards the name to loading_start.
	/// </summary>
	void  stage_select0 ( string str   ){
	main_ngui.SetActiveRecursively(false);
	main_scroll.SetActiveRecursively(false);
	loading_ngui.SetActiveRecursively(true);
	scroll_ngui.SetActiveRecursively(false);
////ちょっとSNS宣伝
	SNS.SetActiveRecursively(false);
	Stobj.SendMessage("loading_start",str, SendMessageOptions.DontRequireReceiver);
	}
	
	void  scroll_nguiOn (){
	scroll_ngui.SetActiveRecursively(true);
	main_scroll.SetActiveRecursively(true);
	main_ngui.SetActiveRecursively(false);
	}
	
	void  scroll_nguiOff (){
	scroll_ngui.SetActiveRecursively(false);
	main_scroll.SetActiveRecursively(false);
	main_ngui.SetActiveRecursively(true);
	// The Next button check from Start is repeated whenever the main panel returns.
	if(PlayerPrefs.GetInt("CompNo")>=29)NextButton.SetActiveRecursively(false);
	}

	void  Main (){
	Stobj = transform.gameObject;
	for (int i=0;i<vezi_papper.Length;++i)vezi_papper[i]=PlayerPrefs.GetInt("vezi_papper"+i);
	}
	
}
