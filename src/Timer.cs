using UnityEngine;
using System;
using UnityEngine.UI;
[System.Serializable]
public class Timer : MonoBehaviour
{
	public AudioClip buzzerClip;
	public AudioClip timerClip;
	public string textTime;
	public float guiTime;			//The second variable where we are going to count the time in seconds
	public bool timerIsRunning; 	//Boolean variable to stop the time or continue to run it when we want
	
	/// <summary>
	/// Every round starts with 90 seconds.
	/// </summary>
	public Timer()
	{
		guiTime = 90;
	}
	
	public Font scoreboardFont01;
	public Font scoreboardFont02;
	public Material scoreboardMaterial01;
	public Material scoreboardMaterial02;
	public bool _toggleScoreboardAnimation;
	
	public Text timerUIText;
	
	//Update is called once per frame
	public virtual void Update()
	{
		//We need to start the timer when we want it
		if (timerIsRunning)
		{
			RunTimer(); //Calls the run timer
		} 
	}
	
	public virtual void StartTimer()
	{ 
		timerIsRunning = true; 
	}
	
	public virtual void StopTimer()
	{ 
		CancelInvoke();
		
		timerIsRunning = false; 
	}
	
	private void RunTimer()
	{
		// Starts the looping tick once under 10 s. The isPlaying check stops it being restarted
		// every frame.
		if (guiTime <= 10 && !this.GetComponent<AudioSource>().isPlaying)
		{
			this.GetComponent<AudioSource>().clip = timerClip;
			this.GetComponent<AudioSource>().loop = true;
			this.GetComponent<AudioSource>().Play();
		}

		guiTime -= Time.deltaTime; 
		
		if (guiTime > 0)
		{
			// guiTime 75.46 gives 01:15:04. The last field shows tenths of a second, 0–9.
			int minutes = (int)(guiTime / 60); //Give us the minutes
			int seconds = (int)(guiTime % 60); //Gives us the seconds
			int tenths = (int)((guiTime * 10) % 10);//Gives us the tenth of second in a int from 0-9
			
		timerUIText.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, tenths);

		}
		else
		{
			this.GetComponent<AudioSource>().Stop();
			this.GetComponent<AudioSource>().loop = false;
			this.GetComponent<AudioSource>().clip = buzzerClip;
			this.GetComponent<AudioSource>().Play();
			timerUIText.enabled = true;
			timerUIText.text = "TIME OVER";
			
			// Stopping first makes this branch run only once. If a shot is still in flight or
			// being aimed, submission waits for it through lastRespawn.
			StopTimer();
			if(GameMaster.ballInMovement || GameMaster.isAiming == true)
				GameMaster.lastRespawn=true;
			else GameMaster.beginScoreSubmition();
		}
	}
	
	/// <summary>
	/// Each call flips the text's visibility, so calling it repeatedly makes the clock blink.
	/// </summary>
	public virtual void AnimateTimer()
	{
		if( _toggleScoreboardAnimation )
			timerUIText.enabled = false;
		
		if( !_toggleScoreboardAnimation )
			timerUIText.enabled = true;
		
		_toggleScoreboardAnimation = !_toggleScoreboardAnimation;
	}
}
