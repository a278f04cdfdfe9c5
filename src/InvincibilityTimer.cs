using UnityEngine;
using System.Collections;

public class InvincibilityTimer : MonoBehaviour {
	public tenmetu tenmetu;
	public IEnumerator  muteki (){
	tenmetu.enabled=true;
	St.muteki_boo=true;
	yield return new WaitForSeconds(1);
	St.muteki_boo=false;
	}
	
}
