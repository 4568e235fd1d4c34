/*
 * Toggles the shared pause flag each time Escape is pressed.
 */
using System;
using UnityEngine;


[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	public virtual void  Update ()
	{       
	    if (Input.GetKeyDown ("escape")) {
			GameMaster.togglePause();
		}
	}
}
