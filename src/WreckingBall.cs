/*
 * Relays events by message: rakka asks GameState._kamera for wigglee, delet sends CloudDustKan2
 * with this position to GameState.Stobj and hides render, and ActivateAfterDelay shows render
 * again after two seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WreckingBall : MonoBehaviour
{
	public GameObject render;

	public virtual void rakka()
	{
		GameState._kamera.SendMessage("wigglee", SendMessageOptions.DontRequireReceiver);
	}

	public virtual IEnumerator ActivateAfterDelay()
	{
		yield return new WaitForSeconds(2f);
		render.gameObject.SetActiveRecursively(true);
	}

	public virtual void delet()
	{
		GameState.Stobj.SendMessage("CloudDustKan2", transform.position, SendMessageOptions.DontRequireReceiver);
		render.gameObject.SetActiveRecursively(false);
	}
}
