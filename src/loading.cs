using UnityEngine;

/// <summary>
/// Loads the scene asked for by name or by build index. Time runs again first: the pause
/// screen's buttons are pressed at timeScale 0, and the next scene's waits count scaled time.
/// </summary>
public class loading : MonoBehaviour {

	void  loading_start ( string str ){
	Time.timeScale=1;
	Application.LoadLevel(str);
	}

	void  loading_start_int ( int no ){
	Time.timeScale=1;
	Application.LoadLevel(no);
	}
	
}
