/*
 * Counts delet calls and acts only on every second one: it resets the count, spawns kusariPa at
 * kusariPosi's pose and plays ani, then after four seconds sends Ontrue to maruta1 and maruta2.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WreckingBallChain : MonoBehaviour
{
	public GameObject kusariPosi;

	public GameObject kusariPa;

	public GameObject maruta1;

	public GameObject maruta2;

	public Animation ani;

	private int delCount;

	public virtual IEnumerator delet()
	{
		delCount++;
		if (delCount >= 2)
		{
			delCount = 0;
			UnityEngine.Object.Instantiate(kusariPa, kusariPosi.transform.position, kusariPosi.transform.rotation);
			ani.animation.Play();
			yield return new WaitForSeconds(4f);
			maruta1.SendMessage("Ontrue", SendMessageOptions.DontRequireReceiver);
			maruta2.SendMessage("Ontrue", SendMessageOptions.DontRequireReceiver);
		}
	}
}
