/*
 * Runs a timed round. Each frame it copies the score from the correct rectangle and counts down.
 * When time runs out, it reshuffles the rectangles, plays a warning and takes a life. A click on
 * the correct rectangle restarts the timer, while a click on a wrong one zeroes it, and the timer
 * gets shorter as the score grows. When lives reach zero, the score and high score go to
 * PlayerPrefs and the game-over scene loads.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class _GameControllerScript : MonoBehaviour
{
	public bool gameStarted;
	
	public GameObject correctRect;
	
	public GameObject wrongRectOne;
	
	public GameObject wrongRectTwo;
	
	public int currentScore;
	
	/// <summary>
	/// Seconds left before the player loses a life, reset from the score tiers below.
	/// </summary>
	public float countDown;
	
	public bool isAlive;
	
	public GameObject mainCamera;
	
	public bool showHighScore;
	
	public GUIStyle styleGUI;
	
	public int lives;
	
	public AudioClip wrongWarning;
	
	public _GameControllerScript()
	{
		countDown = 1F;
		isAlive = true;
		lives = 2;
	}
	
	public virtual void Awake()
	{
		// Starts idle with the camera at x = -10 until the menu starts a round.
		mainCamera.transform.position = new Vector3(-10F, 0F, -0.5F);
		isAlive = false;
	}
	
	public virtual void Update()
	{
		currentScore = ((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).Score;
		if (isAlive)
		{
			// Ticks down only while positive, so a zero set by a wrong click stays at zero.
			if (!(countDown <= 0))
			{
				countDown -= Time.deltaTime;
			}
			if (!(countDown > 0))
			{
				int[] array = new int[]{0, 1, 2, 3};
				int index = UnityEngine.Random.Range(0, 2);
				int index2 = array[index];
				int index3 = UnityEngine.Random.Range(0, 3);
				int index4 = array[index3];
				// Uses the same repeat check as a click on the correct rectangle: a roll that
				// matches the current slot and color flips the color.
				if (index4 == ((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).currentIndex2 && index2 == ((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).currentIndex)
				{
					if (index2 == 0)
					{
						index2 = 1;
					}
					else
					{
						index2 = 0;
					}
				}
				if (index2 == 0)
				{
					correctRect.transform.renderer.material.color = Color.black;
					wrongRectOne.transform.renderer.material.color = Color.white;
					wrongRectTwo.transform.renderer.material.color = Color.white;
				}
				else
				{
					correctRect.transform.renderer.material.color = Color.white;
					wrongRectOne.transform.renderer.material.color = Color.black;
					wrongRectTwo.transform.renderer.material.color = Color.black;
				}
				if (index4 == 0)
				{
					correctRect.transform.position = new Vector3(-2.65F, 0F, 0F);
					wrongRectOne.transform.position = new Vector3(0F, 0F, 0F);
					wrongRectTwo.transform.position = new Vector3(2.65F, 0F, 0F);
				}
				if (index4 == 1)
				{
					correctRect.transform.position = new Vector3(0F, 0F, 0F);
					wrongRectOne.transform.position = new Vector3(-2.65F, 0F, 0F);
					wrongRectTwo.transform.position = new Vector3(2.65F, 0F, 0F);
				}
				if (index4 == 2)
				{
					correctRect.transform.position = new Vector3(2.65F, 0F, 0F);
					wrongRectOne.transform.position = new Vector3(0F, 0F, 0F);
					wrongRectTwo.transform.position = new Vector3(-2.65F, 0F, 0F);
				}
				((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).currentIndex = index2;
				((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).currentIndex2 = index4;
				audio.PlayOneShot(wrongWarning, 1F);
				// The timer tiers go by score: up to 10 gets 1.5 s, 11 to 20 gets 1 s, 21 to 30
				// gets 0.8 s and above 30 gets 0.6 s. A score of 15, for example, leaves 1 s.
				if (currentScore <= 10)
				{
					lives--;
					countDown = 1.5F;
				}
				else if (currentScore > 10 && currentScore <= 20)
				{
					lives--;
					countDown = 1F;
				}
				else if (currentScore > 20 && currentScore <= 30)
				{
					lives--;
					countDown = 0.8F;
				}
				else if (currentScore > 30)
				{
					lives--;
					countDown = 0.6F;
				}
			}
			if (lives <= 0)
			{
				isAlive = false;
				PlayerPrefs.GetInt("CurrentScore");
				PlayerPrefs.SetInt("CurrentScore", currentScore);
				// A missing key reads as 0, so the first finished game always sets the high score,
				// and a tie rewrites the same value.
				if (currentScore >= PlayerPrefs.GetInt("HighScore"))
				{
					PlayerPrefs.SetInt("HighScore", currentScore);
				}
				Application.LoadLevel(1);
			}
			// A correct click since the last frame restarts the timer at the current tier.
			// Clearing the flag makes sure each click is handled only once.
			if (((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).pressed)
			{
				if (currentScore <= 10)
				{
					countDown = 1.5F;
					((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).pressed = false;
				}
				else if (currentScore > 10 && currentScore <= 20)
				{
					countDown = 1F;
					((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).pressed = false;
				}
				else if (currentScore > 20 && currentScore <= 30)
				{
					countDown = 0.8F;
					((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).pressed = false;
				}
				else if (currentScore > 30)
				{
					countDown = 0.6F;
					((CorrectRectScript) ((Component) correctRect.transform).GetComponent(typeof(CorrectRectScript))).pressed = false;
				}
			}
		}
		// Escape quits only when no round is running.
		if (!isAlive && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	public virtual void OnGUI()
	{
		styleGUI.fontSize = 30;
		// Score and lives are shown only during a round.
		if (isAlive)
		{
			GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 60, 6F, 800F, 20F), RuntimeServices.op_Addition("Score: ", currentScore), styleGUI);
			GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height - 50, 100F, 20F), RuntimeServices.op_Addition("Lives Left: ", lives), styleGUI);
		}
	}
	
	public virtual void Main()
	{
	}
	
}
