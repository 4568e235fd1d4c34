/*
 * Adds ten to the Timer object's guiTime each time anything enters this trigger, granting the
 * player extra time.
 */
using UnityEngine;

[System.Serializable]
public class ClockScript : MonoBehaviour
{
    private GameObject timer;
    
    public virtual void Awake() {
        timer = GameObject.Find("Timer");
    }

	// Use this for initialization
	public virtual void Start () {
	}

	public virtual void OnTriggerEnter () {
	    ((Timer)timer.GetComponent("Timer")).guiTime =  ((Timer)timer.GetComponent("Timer")).guiTime + 10;
	}
}
