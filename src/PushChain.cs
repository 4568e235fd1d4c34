/*
 * Pushes this rigidbody forward with a force of 100 each time E is pressed.
 */
using UnityEngine;

[System.Serializable]
public class PushChain : MonoBehaviour {
	public virtual void Start () {	
	}
	
	public virtual void Update () {
	    if (Input.GetKeyDown("e"))
	        GetComponent<Rigidbody>().AddForce(Vector3.forward*100);
	}
}
