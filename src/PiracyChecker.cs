/*
 * At startup, asks the hosting web page to redirect its top window when the game is framed by
 * another site.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PiracyChecker : MonoBehaviour
{
	public virtual void Awake() {
	    Application.ExternalEval("if(parent && parent.document == undefined) { window.top.location.replace('http://www.kongregate.com/games/SampleDev/basketball-3d'); }");
	}

	public virtual void Update() {
	}
}
