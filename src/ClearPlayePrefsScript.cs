/*
 * Clicking this object deletes every saved PlayerPrefs key, stored scores included.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class ClearPlayePrefsScript : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		PlayerPrefs.DeleteAll();
	}
	
	public virtual void Main()
	{
	}
	
}
