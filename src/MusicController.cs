/*
 * Plays and fades this object's audio source; fadeMusic tweens a value linearly over four seconds,
 * and iTween calls fadeOutMusicTween with each step to set the volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MusicController : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void fadeMusic (Vector2 fromTo) {
		Hashtable tweenArgs = new Hashtable();
		// fromTo.x is the start volume and fromTo.y the end, so (1, 0) fades the music out.
		tweenArgs.Add("from", fromTo.x);
		tweenArgs.Add("to", fromTo.y);
		tweenArgs.Add("onupdate", "fadeOutMusicTween");
		tweenArgs.Add("easetype", "linear");
		tweenArgs.Add("time", 4);
		iTween.ValueTo(gameObject, tweenArgs);
	}
	public virtual void fadeOutMusicTween (float  i) {
		GetComponent<AudioSource>().volume = i;
	}
	
	public virtual void playBackgroundMusic() {
		GetComponent<AudioSource>().Play();	
	}
}
