/*
 * Shakes whichever camera ExtraCamera currently marks as active when this object collides, scaling
 * both the shake rotation and its duration by the impact speed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour
{
	private ExtraCamera activeCameraScript;
	public  Camera activeCamera;
	
	public  Vector3 shakeAmount;
	public  float shakeTime;
	
	public virtual void  Awake ()
	{
	    
		activeCameraScript = (ExtraCamera)GameObject.Find("ExtraCameraTrigger").GetComponent("ExtraCamera");
	}
  	    	    
    public virtual void  OnCollisionEnter (Collision collision)
    {
        // The camera is looked up on each hit because ExtraCamera swaps ActiveCamera whenever it
        // randomizes cameras.
        activeCamera = activeCameraScript.ActiveCamera;    
        
        float collisionValue = collision.relativeVelocity.magnitude;
        // The locals shadow the fields, so the inspector values stay unscaled; for example,
        // shakeTime 0.1 at a relative speed of 5 gives a 0.5 second shake.
        Vector3 shakeAmount = this.shakeAmount * collisionValue;
        float shakeTime = this.shakeTime * collisionValue;
        
	    ShakeCam(activeCamera,shakeAmount, shakeTime);
	}

  	public virtual void  ShakeCam (Camera _cam, Vector3 _shakeAmount, float _shakeTime) {
		iTween.ShakeRotation (_cam.gameObject,_shakeAmount,_shakeTime);
  	}
}
