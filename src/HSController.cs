using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HSController : MonoBehaviour
{
	public  String _name = "TestPlayer";
	public  String _score = "1100";
	/// <summary>
	/// The server repeats this hash, so the key must match the server's key exactly.
	/// </summary>
	private String secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
	public WWW hs_get;
	
	public String addScoreUrl;
	public String highscoreUrl;
	public String leaderScoreUrl;
	public String retrievedHighscores;
	
//----------------------------POST/ADD Part----------------------------
    public virtual IEnumerator postScore (String name, String score) {
	// Create a hash from the player name and score, to authenticate the post
	string hash = md5.Md5Sum(name + "" + score + secretKey);
	print(hash);
	// Build the url to post to the DB		
	string highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&hash=" + hash;
	WWW hs_post = new WWW(highscore_url); // the www object that you write to the DB
	// The method pauses here until the request finishes, whether or not it succeeds.
	yield return hs_post; // Wait for return from DB

	// An empty or null error means the post succeeded. Otherwise the text goes to the GUIText
	// component.
	if (!String.IsNullOrEmpty(hs_post.error)) // a variable that prints the error you have from trying to enter info to the DB
	{
		print("There was an error posting the high score: " + hs_post.error);
		GetComponent<GUIText>().text = "There was an error getting the high score: " + hs_post.error;
	}
}	
	
	public virtual void Start () {
	// addScoreUrl ends in "?" because postScore adds the query parameters straight after it.
	addScoreUrl = "http://highscores.example/basketball3d/addscore.php?";		//add		
	highscoreUrl = "http://highscores.example/basketball3d/display.php";			//display			
	leaderScoreUrl = "http://highscores.example/basketball3d/leader.php";
	}


//----------------------------Get/Display Part----------------------------

	public virtual IEnumerator getScores () {	
	// Shown until the request finishes, then replaced by the error or by the reply text.
	retrievedHighscores =  "Loading Scores";
	hs_get  = new WWW(highscoreUrl);
    yield return hs_get ;
    	
	if (!String.IsNullOrEmpty(hs_get.error))				//check if theres an error and write it
		retrievedHighscores = hs_get.error;
	else													//see all info from the URL
		retrievedHighscores = hs_get.text;
	}
		
	public virtual IEnumerator getLeader () {
	
	WWW hs_leader = new WWW (leaderScoreUrl);
	yield return hs_leader;
		
	if (!String.IsNullOrEmpty(hs_leader.error)) {
    // it cannot retrieve the data
	} else {
		// int.Parse throws if the reply body is not a plain integer, and the leader value then
		// stays the same.
		GameMaster.scoreboardLeader = int.Parse(hs_leader.text);
    }
	}
}
