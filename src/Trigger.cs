/*
 * Scores a basket when the ball passes into this trigger on the way down. It marks the shot as
 * scored in GameMaster, plays a net sound whose volume follows the ball's speed and a crowd cheer
 * chosen by shot distance, then asks Score to add points. Awake must run first to resolve the
 * Logic, Ball and crowd-audio references.
 */
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour 
{
	private GameObject _logic;
	
	public MouseInput MouseInputScript;
	public Score scoreScript;
	public GameObject ball;
	public bool ilegalShot;
	
	//Sounds
	public AudioClip netSound;
	public float topMagnitude;
	
	public GameObject crowdAudio;
	public AudioClip crowdSound;
	public AudioClip crowdSound02;
	public AudioClip crowdSound03;
	public AudioClip crowdSound05;

	//Awake is called when the script object is initialised
	public virtual void Awake()
	{
		// Score is read from the object found by this tag, while MouseInput is read from the
		// object found by the name Logic.
		_logic = GameObject.FindWithTag ("Logic");
		
		//Score Script
		scoreScript = _logic.GetComponent (typeof(Score)) as Score;
		
		//Ball
		ball = GameObject.Find("Ball");

		//MouseInput Script
		MouseInputScript = GameObject.Find ("Logic").GetComponent (typeof(MouseInput)) as MouseInput;
	
		// Requires a child named CrowdSoundGO carrying an AudioSource.
		crowdAudio = transform.Find("CrowdSoundGO").gameObject;
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		//This if check that the ball is moving DOWNWARDS the net!
		//velocity y is <0 when going down
		if((ball.GetComponent<Rigidbody>().velocity.y >= 0)==false && ilegalShot==false && GameMaster.hasScoredInThisShot == false)
		{
			// Together with the check above, this flag lets each shot count at most once even if
			// the ball enters the trigger again; any collider triggers the test, but only the
			// ball's falling velocity decides.
			GameMaster.hasScoredInThisShot = true;
			GameMaster.ScoredLastShot = true;
			GameMaster.ConsecutiveBaskets ++;
			PlayNetSound();
			PlayCrowdSound();
			scoreScript.AddScore();
		}
	}
	
	public virtual void PlayNetSound ()
	{
		// Volume is the ball's speed relative to topMagnitude, e.g. a speed of 6 with topMagnitude
		// 12 plays at half volume.
		this.GetComponent<AudioSource>().volume = ball.GetComponent<Rigidbody>().velocity.magnitude / topMagnitude;
		this.GetComponent<AudioSource>().PlayOneShot(netSound);
	}
	
	
	public virtual void PlayCrowdSound ()
	{
		
		// Distance bands pick the cheer: under 3 uses crowdSound02, 3 up to 5 uses crowdSound03,
		// and 5 or more uses crowdSound05; the chosen clip stays in crowdSound.
		if(MouseInputScript.distanceToRim < 2)
			crowdSound = crowdSound02;
		
		if(MouseInputScript.distanceToRim >= 2 && MouseInputScript.distanceToRim < 3)
			crowdSound = crowdSound02;
		
		if(MouseInputScript.distanceToRim >= 3 && MouseInputScript.distanceToRim < 4)
			crowdSound = crowdSound03;
		
		if(MouseInputScript.distanceToRim >= 4 && MouseInputScript.distanceToRim < 5)
			crowdSound = crowdSound03;
		
		if(MouseInputScript.distanceToRim >= 5)
			crowdSound = crowdSound05;
		
		crowdAudio.GetComponent<AudioSource>().PlayOneShot(crowdSound);
	}
}
