/*
 * A wrong rectangle starts white. Clicking it zeroes the controller's countdown, so the next
 * controller update treats the click as a timeout and takes a life.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class WrongRectScript : MonoBehaviour
{
	public GameObject controlfreakstuff;
	
	public virtual void Awake()
	{
		this.gameObject.transform.renderer.material.color = Color.white;
	}
	
	public virtual void OnMouseDown()
	{
		((_GameControllerScript) ((Component) controlfreakstuff.transform).GetComponent(typeof(_GameControllerScript))).countDown = 0;
	}
	
	public virtual void Main()
	{
	}
	
}
