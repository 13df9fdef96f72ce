/*
 * Handles clicks on the correct rectangle. Each click adds a point and raises the pressed flag
 * that the game controller reads to restart its timer. It then rerolls the slot and color of the
 * correct rectangle and paints both wrong rectangles the opposite color.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class CorrectRectScript : MonoBehaviour
{
	public int Score;
	
	public Vector3 RectPos1;
	
	public Vector3 RectPos2;
	
	public Vector3 RectPos3;
	
	public GameObject wrongRect1;
	
	public GameObject wrongRect2;
	
	public AudioClip click1;
	
	/// <summary>
	/// These two fields hold the last layout. For color, 0 means the correct rectangle is black and
	/// 1 means white. For slot, 0 is left, 1 is center and 2 is right.
	/// </summary>
	public int currentIndex;
	
	public int currentIndex2;
	
	public bool pressed;
	
	public CorrectRectScript()
	{
		RectPos1 = new Vector3(-2.65F, 0F, 0F);
		RectPos2 = new Vector3(0F, 0F, 0F);
		RectPos3 = new Vector3(2.65F, 0F, 0F);
		currentIndex2 = 1;
	}
	
	public virtual void Awake()
	{
		Score = 0;
		this.gameObject.transform.renderer.material.color = Color.black;
	}
	
	public virtual void OnMouseDown()
	{
		pressed = true;
		Score++;
		int[] array = new int[]{0, 1, 2, 3};
		// Range with int bounds excludes the maximum, so the color is 0 or 1 and the slot is 0, 1
		// or 2.
		int index = UnityEngine.Random.Range(0, 2);
		int index2 = array[index];
		int index3 = UnityEngine.Random.Range(0, 3);
		int index4 = array[index3];
		// A roll that repeats the current layout flips its color, so the screen always changes:
		// color 0 in slot 1 twice becomes color 1 in slot 1.
		if (index4 == currentIndex2 && index2 == currentIndex)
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
			this.gameObject.transform.renderer.material.color = Color.black;
			wrongRect1.transform.renderer.material.color = Color.white;
			wrongRect2.transform.renderer.material.color = Color.white;
		}
		else
		{
			this.gameObject.transform.renderer.material.color = Color.white;
			wrongRect1.transform.renderer.material.color = Color.black;
			wrongRect2.transform.renderer.material.color = Color.black;
		}
		if (index4 == 0)
		{
			this.gameObject.transform.position = RectPos1;
			wrongRect1.transform.position = RectPos2;
			wrongRect2.transform.position = RectPos3;
		}
		if (index4 == 1)
		{
			this.gameObject.transform.position = RectPos2;
			wrongRect1.transform.position = RectPos1;
			wrongRect2.transform.position = RectPos3;
		}
		if (index4 == 2)
		{
			this.gameObject.transform.position = RectPos3;
			wrongRect1.transform.position = RectPos2;
			wrongRect2.transform.position = RectPos1;
		}
		currentIndex = index2;
		currentIndex2 = index4;
		audio.PlayOneShot(click1, 1F);
	}
	
	public virtual void Main()
	{
	}
	
}
