/*
 * Marks the current shot as illegal on the Trigger object's script whenever anything enters this
 * trigger collider.
 */
using UnityEngine;
[System.Serializable]
public class IllegalShot : MonoBehaviour
{

    public Trigger _trigger;
    public GameObject _triggerOBJ;
	
    public virtual void  Start ()
    {
        _triggerOBJ = GameObject.Find("Trigger");
        _trigger = (Trigger)_triggerOBJ.GetComponent("Trigger");
    }
	
    public virtual void OnTriggerEnter (Collider other) {
         _trigger.ilegalShot = true;
    }
   
}
