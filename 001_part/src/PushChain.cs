using UnityEngine;

[System.Serializable]
public class PushChain : MonoBehaviour {
	public virtual void Start () {	
	}
	
	public virtual void FixedUpdate () {
	    if (Input.GetKeyDown("e"))
	        GetComponent<Rigidbody>().AddForce(Vector3.forward*100);
	}
}
