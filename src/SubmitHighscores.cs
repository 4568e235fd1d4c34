/*
 * Runs the end-of-round screen. When enabled, it pauses the game and fades the object. On the next
 * OnGUI pass it shows the restart canvas, appends the final and best scores to the UI texts,
 * reports the score and possibly an achievement through the GooglePlayServices object, and saves a
 * per-mode high score in PlayerPrefs. An IMGUI scroll view larger than the screen acts as a
 * sliding stage: iTween value tweens call AnimateHS and AnimateMenu by name to move
 * scrollPosition, and ResizeFonts snaps it back to a page edge whenever AnimatingGUI is false.
 * Restart slides the view down, fades the music and reloads after three seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SubmitHighscores : MonoBehaviour {
	public AudioClip audioClip;
	public GUISkin menuSkin, submissionSkin, highScoreSkin; // my custom theme 
	public HSController hsController;
	public Score scoreScript;
	/// <summary>
	/// Moved by the tween callbacks; an x of 0 or Screen.width chooses which horizontal page of the
	/// scroll view is visible, and y slides the whole view downward during restart.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero; 			// place of the window
	public Vector2 groupSize = Vector2.zero, groupPos = Vector2.zero; 	// size of the window
	public Vector2 buttonSize = Vector2.zero;				// size of the buttons
	public Vector2 labelSize;
	public bool AnimatingGUI;
		
	// GO
	public GameObject Ball;
	
	// Score
	public int buttonFontSize; 							// part of the dynamic scene (resizing)
	public string submittedName = "Name";						// name of the player submittig the score (by default)
	public Vector2 inputSize;				// text input to write the name
	/// <summary>
	/// Set on each enable and cleared after the first DrawScoreInput, so the results are written
	/// once rather than on every OnGUI call.
	/// </summary>
	public bool donePlaying;
	public int leaderScore;
	string newLeaderString = "You can do it better!";

	// Mobile keyboard support
	TouchScreenKeyboard keyboard;
	public string keyBoardText = string.Empty;
	public Canvas restartMenu;
	public UnityEngine.UI.Text scoreText1;
	public UnityEngine.UI.Text scoreText2;
	public UnityEngine.UI.Text HighScoreText;
	public UnityEngine.UI.Text HighScoreTextShadow;
	
	public virtual void Awake () 
	{
		this.GetComponent<AudioSource>().clip = audioClip;
		restartMenu.enabled = false;
	}
	public virtual void OnEnable() {
		GameMaster.isGamePaused = true;
		iTween.FadeTo(gameObject,0.4f,1.5f);
		donePlaying = true;
	}
	public virtual void update () 
	{
	}
	public virtual void OnGUI () 
	{
		inputSize.x = Screen.width * .6f;
		inputSize.y = Screen.height * .2f;
		
		// Integer division: a 1080-pixel height gives 270*3 = 810 here and 1080/6 = 180 for the
		// button height.
		groupSize.y = ((Screen.height/4)*3);
		buttonSize.y = (Screen.height/6);
		ResizeFonts();
		// Scroll the view of the score input
		scrollPosition = GUI.BeginScrollView (new Rect(0,0,Screen.width*2,Screen.height*2), scrollPosition, new Rect (0, 0, Screen.width*3, Screen.height*3));
		if(donePlaying)
			DrawScoreInput();
		GUI.EndScrollView(); // End the user visible part of the scroll view.
		
	}
	public virtual void DrawScoreInput () 
	{
		int hs=0;
				
		if(donePlaying){
			restartMenu.enabled = true;
			// Appends to whatever the label already holds, e.g. a "Score: " label becomes "Score:
			// 120".
			scoreText1.text = scoreText1.text + GameMaster.score;
			scoreText2.text = scoreText2.text + GameMaster.score;
			GameObject googlePlayServices = GameObject.Find("GooglePlayServices");
			Component gameServices = googlePlayServices.GetComponent("GooglePlayService");
			gameServices.SendMessage("ReportScore", GameMaster.score);
			// The achievement is sent only when the shot count equals the score script's
			// clean-basket total.
			if(GameMaster.Shots == scoreScript.TOTAL_CLEAN_BASKETS)
			{
				gameServices.SendMessage("UnlockAchievement", "ACHIEVEMENT_ID_PLACEHOLDER");
				print("Master of the universe");
			}
			if(Application.loadedLevelName == "MainGame")
			{
				// Each mode keeps its own key: with a stored 80 and a score of 120, the key
				// becomes 120 and hs shows 120; otherwise hs shows the stored value. In any other
				// scene hs stays 0.
				hs = PlayerPrefs.GetInt("HighScore");
				if(hs < GameMaster.score)
				{
					PlayerPrefs.SetInt("HighScore", GameMaster.score);
					hs = GameMaster.score;
				}
			}
			if(Application.loadedLevelName == "TimeAttack")
			{
				hs = PlayerPrefs.GetInt("TimeAttackHighScore");
				if(hs < GameMaster.score)
				{
					PlayerPrefs.SetInt("TimeAttackHighScore", GameMaster.score);
					hs = GameMaster.score;
				}
			}
			HighScoreText.text = HighScoreText.text + hs;
			HighScoreTextShadow.text = HighScoreTextShadow.text + hs;
		}
		donePlaying=false;
		
	}
	public virtual void DrawHighScores () 
	{
		// Used as a vertical offset too; integer division truncates first, e.g. 800/24 = 33, times
		// 2 = 66.
		float xOffset = ((Screen.width/24)*2);
		GUI.skin = menuSkin;	//custome theme
		GUI.Label(new Rect (Screen.width,0+(xOffset*.2f),Screen.width,buttonSize.y),newLeaderString, "label"); // dynamic score to be shown in the next screen
		if(GUI.Button(new Rect(Screen.width*1.65f,buttonSize.y*4.5f,Screen.width*.3f,buttonSize.y), "Restart", "button"))
			StartCoroutine(restartGame());
		GUI.skin = highScoreSkin;
		// Draws the text fetched by hsController on the right-hand page, which starts at x =
		// Screen.width inside the scroll content.
		GUI.Label(new Rect (Screen.width+xOffset,0+(xOffset*1.2f),Screen.width-xOffset,Screen.height - xOffset), hsController.retrievedHighscores, "label");
	}
	
	public virtual IEnumerator HighScores (float from, float to, bool getScore){
		Debug.Log("HighScores");
		AnimatingGUI = true;
		if (getScore)
			StartCoroutine (hsController.getScores());
		// The banner changes only when this round beats the board leader's score held in
		// GameMaster.
		if(GameMaster.score > GameMaster.scoreboardLeader)
			newLeaderString = "NEW WORLD RECORD!!!";
		// iTween calls AnimateHS with each eased value, sliding the view sideways over 1.3 s; the
		// 1.5 s wait lets the tween finish before AnimatingGUI is cleared and ResizeFonts resumes
		// snapping.
		iTween.ValueTo(gameObject, iTween.Hash("from",from, "to",to,"onupdate","AnimateHS","easetype", "EaseInOutSine", "time", 1.3f));
		
		//reach the highscore screen
		 yield return new WaitForSeconds (1.5f);
		AnimatingGUI = false;
	}
	public virtual void AnimateHS (float i) {
		scrollPosition.x = i;
	}

	public virtual void Exit () {
		Debug.Log("Exit");
		Application.Quit ();
	}
	
	public virtual void ResizeFonts () {
		if(!AnimatingGUI)
		{
			// When idle, x snaps to the nearest page: on an 800-wide screen, x = 500 becomes 800
			// and x = 300 becomes 0; exactly 400 is left as it is.
			if(scrollPosition.x > Screen.width/2 && (scrollPosition.x/Screen.width != 1))	scrollPosition.x = Screen.width;
			if(scrollPosition.x < Screen.width/2 && (scrollPosition.x/Screen.width != 0))	scrollPosition.x = 0;
		}
		// Every size scales with width: at 800 pixels the base is 40, giving buttons 52,
		// submission labels 56, menu labels 40, high-score labels 21 and the text field 53.
		buttonFontSize = Screen.width/20;
		labelSize.x = Screen.width;
		labelSize.y = Screen.height;
		
		// Fonts resize accordingly to the horizontal resolution
		menuSkin.button.fontSize = (int)(Mathf.Round(buttonFontSize) * 1.3f);		
		submissionSkin.label.fontSize = (int)(Mathf.Round(buttonFontSize) * 1.4f);
		menuSkin.label.fontSize = (int)(Mathf.Round(buttonFontSize));
		highScoreSkin.label.fontSize = (int)(Mathf.Round(buttonFontSize)/1.85f);
		submissionSkin.textField.fontSize = Screen.width/15;
	}
	// Makes the retry of the mission involve the fade out of all the content on the HUD and BG
	public virtual IEnumerator restartGame () {
		this.GetComponent<AudioSource>().clip = audioClip;
		this.GetComponent<AudioSource>().Play ();
		// Fades to full opacity over four seconds, while fadeMusic is sent to this object and its
		// children and the menu slides down two screen heights.
		iTween.FadeTo(gameObject,1,4);
		BroadcastMessage("fadeMusic",new Vector2(1,0));
		AnimateMenuVertical(0, Screen.height * 2, "easeInOutQuart");
		// The reload comes after three seconds, before the four-second slide and fade have ended.
		yield return new WaitForSeconds(3);
		GameMaster.restartGame();
	}

	public virtual void AnimateMenuVertical (float from, float to, string ease) {
		AnimatingGUI = true;
		// iTween calls AnimateMenu by name with each eased value, moving scrollPosition.y from the
		// start value to the end value over four seconds.
		iTween.ValueTo(gameObject, iTween.Hash("from",from, "to",to,"onupdate","AnimateMenu","easetype", ease, "time", 4));
		AnimatingGUI = false;
	}
	public virtual void AnimateMenu (float i) {
		scrollPosition.y = i;
	}
}
