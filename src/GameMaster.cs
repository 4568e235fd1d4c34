/*
 * Holds the game's shared state in static fields that other scripts read and write, and resets
 * them at startup and on restart. Awake finds the Timer object so that Start can send it
 * StartTimer before zeroing the counters. restartGame clears the same fields and then reloads the
 * current scene; statics survive the reload, so these values carry into the new scene until its
 * Start runs again. It also offers a pause toggle and a step that starts the highscore music and
 * enables score submission.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameMaster : MonoBehaviour
{
	public  GameObject _timer;
	
	//Global variables.
	public static int Shots;
	public static int MissedShots;
	public static int ConsecutiveBaskets;	

	public static bool ScoredLastShot;
	public static bool isShooting;
	public static bool isAiming;
	public static bool canRespawn;
    public static bool ballInMovement;
    public static bool isGamePaused;
    public static String playerName;
    public static int score;
    public static bool lastRespawn;

	public static int scoreboardLeader;
	public static bool hasScoredInThisShot;

	public GameObject submitHighscores;							//This is the object that it's responsible of showing which player got the highest score. //future release

	public virtual void Restart () {
	restartGame();
	}

    //Reset/Enable/Diable Variables local methods
      public static void restartGame () {
            Shots = 0;
            MissedShots = 0;
            ConsecutiveBaskets = 0;
            ScoredLastShot = false;
            isShooting = false;
            // canRespawn is left false here, but Start in the reloaded scene sets it back to true.
            canRespawn = false;
            ballInMovement = false;
            isGamePaused = false;
            score = 0;
            lastRespawn = false;
            hasScoredInThisShot = false;
            isAiming = false;
      		Application.LoadLevel(Application.loadedLevel);
      }
//------------------------- doit here or youl be sorry, second version it runs this before anything
	public virtual void Awake () {								
		_timer = GameObject.Find ("Timer");						
	}
//-------------------------$$
	public virtual void  Start ()
	{
	    _timer.SendMessage("StartTimer");	    
		Shots = 0;												
		ConsecutiveBaskets = 0;								
		ScoredLastShot = false;	
		isShooting = false;									
		canRespawn = true;								
		ballInMovement = false;										
		isGamePaused = false;										
		score = 0;																		
		lastRespawn = false;										
		hasScoredInThisShot = false;																
		isAiming = false;		
		MissedShots = 0;										
	}//Start ----------------------------------------------------------------------
	public virtual void  Update () {

	}
	
    /// <summary>
    /// Flips isGamePaused; pausing is only a flag, so other scripts must check it themselves.
    /// </summary>
    public static void togglePause () {
        if (isGamePaused == true)
            isGamePaused = false;
        else if (isGamePaused == false)
             isGamePaused = true;        
    }
	public static void beginScoreSubmition () {
		// Both lookups depend on objects named HighscoresMusic and HighscoresSubmission existing
		// in the scene.
		MusicController highscoresMusic = (MusicController)GameObject.Find("HighscoresMusic").GetComponent("MusicController");
		highscoresMusic.playBackgroundMusic();
        SubmitHighscores highscoreSubmition = (SubmitHighscores)GameObject.Find("HighscoresSubmission").GetComponent("SubmitHighscores");
        highscoreSubmition.enabled = true;
    }

}
