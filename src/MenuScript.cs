/*
 * Starts a round when clicked. It resets the controller's lives and alive flag and the correct
 * rectangle's score and layout state. It then moves the camera from its offscreen start to the
 * play area.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class MenuScript : MonoBehaviour
{
	public GameObject gameControllerThingy;
	
	public GameObject playerCamera;
	
	public GameObject correctThingy;
	
	public AudioClip click2;
	
	public virtual void OnMouseDown()
	{
		audio.PlayOneShot(click2, 1F);
		((_GameControllerScript) ((Component) gameControllerThingy.transform).GetComponent(typeof(_GameControllerScript))).isAlive = true;
		((_GameControllerScript) ((Component) gameControllerThingy.transform).GetComponent(typeof(_GameControllerScript))).lives = 2;
		((CorrectRectScript) ((Component) correctThingy.transform).GetComponent(typeof(CorrectRectScript))).Score = 0;
		((CorrectRectScript) ((Component) correctThingy.transform).GetComponent(typeof(CorrectRectScript))).currentIndex = 0;
		((CorrectRectScript) ((Component) correctThingy.transform).GetComponent(typeof(CorrectRectScript))).currentIndex2 = 1;
		// The controller's Awake parks the camera at x = -10, and x = 0 centers it on the
		// rectangles' slots.
		playerCamera.transform.position = new Vector3(0F, 0F, -0.5F);
	}
	
	public virtual void Main()
	{
	}
	
}
