/*
 * Keeps this object at the followed transform's position plus a fixed offset, every frame.
 */
using System;
using UnityEngine;


[System.Serializable]
public class BlobShadow : MonoBehaviour
{
	public Transform objectToFollow;
	public Vector3 offset;
	
	public virtual void  Update ()
	{
		transform.position = objectToFollow.position + offset;
	}
}
