using UnityEngine;
using System.Collections;

//This script is the MAIN camera script controller(choses which camera is active and deals with fading it in and out).
//--Outside scripts that display GUI are dependant on this script, but it running wont make them work. Too many dependencies to change that. ---
//Scripts that display GUI are:
// - PullForceIndicator.js
// - Timer.js
// - ScoreText.js

[System.Serializable]
public class ExtraCamera : MonoBehaviour
{
//---------
	public  MouseInput MouseInputScript;
	public  GameObject ball;
    public object CanShowCamera;
//------------
//The script requires a trigger before it can do anything, it is used to randomizeCams in certain conditions.
	private float distanceToRim;
	private GameObject _trigger;
    
	public CameraShake ShakeScript;
	public Camera  ActiveCamera;
	public Camera  Camera01;
	public Camera  Camera02;
	public Camera  Camera03;
	public Camera  Camera04;
	public Camera  Camera05;
    public Vector3 ShakeAmout;
    public float ShakeTime;
	public float fadeAmount;
	public float fadeTime;
	public float fadeOutAmount;
	public float fadeOutTime;

	public bool useCinematicCameras;

//-----------
	public virtual void Awake () {						
		MouseInputScript = (MouseInput)GameObject.Find("Logic").GetComponent("MouseInput");
		ball = GameObject.Find ("Ball");
		_trigger = GameObject.Find("Trigger");
	}
	public virtual void  Start () {
	    iTween.CameraFadeAdd();
	    ActiveCamera.enabled = false;
	    useCinematicCameras = true;
	    findAndChangeCameraFadeObjectLayer(); //do this just once. Or else the script will look for the object everytime and its not a very good practice
	}
//Methods---
//--Camera helpers. Keeping stuff simple.
	public virtual void  EnableCamera () {
	    if (GameMaster.canRespawn == true && useCinematicCameras == true) {// If theres no point in showing the camera, deactivate it(continue showing default camera)
	        ActiveCamera.enabled = true;
	        CameraFadeIn();
	    }
	}
	public virtual void  DisableCamera () {
	    ActiveCamera.enabled = false;
	}

//--Camera Fade helpers.
	public virtual void  CameraFadeIn ()  {
             iTween.CameraFadeFrom(fadeAmount, fadeTime);	
	}
	
	public virtual void  CameraFadeOut (float amnt , float time)  {
	       iTween.CameraFadeFrom(amnt, time);
	}

	public virtual void  RandomizeCamera () {
	    DisableCamera();
        int rndCam = Random.Range(1,6); // this + the current camera, there are 5 cameras in total. If this was needed for some other thing some day, this value can be changed in a variable
        switch (rndCam) {
            case 1: ActiveCamera = Camera01;
                break;
            case 2: ActiveCamera = Camera02;
                break;
            case 3: ActiveCamera = Camera03;
                break;
            case 4: ActiveCamera = Camera04;
                break;
            case 5: ActiveCamera = Camera05;
                break;
		} 
        EnableCamera();
	}
	
    public virtual void OnTriggerEnter (Collider other) {   
        if (other.gameObject.name == "Ball") // if everything is completed, magic.
            RandomizeCamera();
    }
//This layer is used to fade all cameras at once, with a static gameobject.
	private void findAndChangeCameraFadeObjectLayer () {
		GameObject cameraFade = GameObject.Find("iTween Camera Fade");
		if(cameraFade) {
			//used 15 because out of 32 layers from 0-31, layer 15 is the camera, however i want the black background in front of the camera, so layer 16 it is.
			cameraFade.layer = 16;
		}
	}

	public virtual IEnumerator DisableCamerasForNextShot (float t) {
	    if (ActiveCamera.enabled) { // if camera is enabled
            yield return new WaitForSeconds(t);
            ActiveCamera.enabled = false;
	    }

	}

	public virtual void  DisableFadeCam () {
	}

    public virtual void UseCinematicCameras(bool condition) {
            useCinematicCameras = condition;
    }

}
