using System;
using UnityEngine;


[System.Serializable]
public class FontSizeGuiSkin : MonoBehaviour
{
	public  float _oldWidth;
	public  float _oldHeight;
	public  float _fontSize= 16;//create a temp fontsize	
	/// <summary>
	/// With a screen height of 480, 480/20 gives a font size of 24.
	/// </summary>
	public  float Ratio= 20;//created a div faktor
	// font size is Screen height/Ratio
	// 24 px/20= 342/20
	
	public virtual void  Update ()
	{
		// The old sizes start at zero, so the first Update always calculates a size.
		if(_oldWidth!=Screen.width||_oldHeight!=Screen.height)
		{
			_oldWidth=Screen.width;
			_oldHeight=Screen.height;
			_fontSize=Screen.height/Ratio;//calculate new fontsize
		}
	}
	public virtual void  OnGUI ()
	{
		// Writes to the shared GUI skin, so it affects every text field drawn with it, and 24.5
		// truncates to 24.
		GUI.skin.textField.fontSize=(int)_fontSize;//accept new font size
	}
}
