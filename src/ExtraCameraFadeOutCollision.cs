/*
 * On any collision, fades the cinematic camera out with ExtraCamera's fade-out settings, then
 * starts the coroutine that turns the active camera off after that same fade time.
 */
using UnityEngine;

[System.Serializable]
public class ExtraCameraFadeOutCollision : MonoBehaviour
{
    public ExtraCamera extraCameraScript;

    // Use this for initialization
    public virtual void Start () {
    
    }
    
    public virtual void OnCollisionEnter(Collision collision) {
        extraCameraScript.CameraFadeOut(extraCameraScript.fadeOutAmount, extraCameraScript.fadeOutTime);
        StartCoroutine(extraCameraScript.DisableCamerasForNextShot(extraCameraScript.fadeOutTime));
    }
}
