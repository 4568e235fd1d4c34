using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GuiMaster : MonoBehaviour
{
    public Text distanceGUI;
	public virtual void Awake () {
	}
	
	//All of these methods have the objetive of updating Guis accordingly. Some of them are being called as SendMessageUp from other scripts.
	//When we have to find some GUIText or Gui related stuff, send it to this script. Lets keep it tidy (~:
	//This methdo its called in the Distance script
	public virtual void UpdateDistanceGUI (object distanceValue) {
	
	   // The value is joined as text, so 12.5 shows as "Distance: 12.5m".
	   distanceGUI.text = "Distance: " + distanceValue + "m";
	
	}
	
}
