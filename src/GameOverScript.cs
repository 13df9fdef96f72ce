/*
 * Shows the game-over screen, with the last score and the high score saved by the game controller.
 * A click returns to the first scene, and Escape quits.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameOverScript : MonoBehaviour
{
	public AudioClip click3;
	
	public GUIStyle styleGUI2;
	
	public virtual void OnMouseDown()
	{
		audio.PlayOneShot(click3, 1F);
		Application.LoadLevel(0);
	}
	
	public virtual void OnGUI()
	{
		styleGUI2.fontSize = 30;
		// Both labels start 115 pixels left of screen center, with the score 20 pixels below
		// center and the high score 20 above.
		GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 115, UnityEngine.Screen.height / 2 + 20, 500F, 20F), RuntimeServices.op_Addition("Your Score: ", PlayerPrefs.GetInt("CurrentScore")), styleGUI2);
		GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 115, UnityEngine.Screen.height / 2 - 20, 500F, 20F), RuntimeServices.op_Addition("High Score: ", PlayerPrefs.GetInt("HighScore")), styleGUI2);
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	public virtual void Main()
	{
	}
	
}
