/*
 * Coroutine that enables the tenmetu component and holds GameState.muteki_boo true for one second.
 */
using UnityEngine;
using System.Collections;

public class InvincibilityTimer : MonoBehaviour {
	public tenmetu tenmetu;
	public IEnumerator  muteki (){
	tenmetu.enabled=true;
	GameState.muteki_boo=true;
	yield return new WaitForSeconds(1);
	GameState.muteki_boo=false;
	}
	
}
