/*
 * Plays through a round in the main scene: the countdown and its end, the bonus clock, scoring
 * through the basket trigger, crowd sounds by distance, clean baskets and the distance display.
 * Each test starts from a fresh load with the ball object cached. Shoot sets the ball's vertical
 * velocity and sends the basket trigger the ball's collider. Whether a basket counts therefore
 * depends on the direction of that velocity and on flags in GameMaster that earlier steps set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play
{
	readonly GameObject ball;

	public RoundTests()
	{
		Load("MainGame");
		ball = Find("Ball");
	}

	static Timer Timer => Get<Timer>("Timer");

	/// <summary>
	/// A negative velocityY means the ball is falling through the trigger, which is what scores; a
	/// positive value means it came up from below.
	/// </summary>
	void Shoot(float velocityY)
	{
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, velocityY, 0);
		Find("Trigger").SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
	}

	[Fact]
	public void TimerCountsDownThenTimeOverBeginsTheSubmission()
	{
		// The clock has already run for the single step that the load takes.
		Assert.Equal(89.98f, Timer.guiTime, 3);
		Timer.guiTime = 75.48f;
		Engine.Step();
		Assert.Equal("01:15:04", Timer.timerUIText.text);
		// A value this small runs out within the next step, which ends the round.
		Timer.guiTime = 0.01f;
		Engine.Step();
		Assert.Equal("TIME OVER", Timer.timerUIText.text);
		Assert.Equal("buzzer", Timer.GetComponent<AudioSource>().played.Last().name);
		Assert.False(Timer.timerIsRunning);
		Assert.True(Get<SubmitHighscores>("HighscoresSubmission").enabled);
	}

	[Fact]
	public void TickLoopsUnderTenSecondsStartedOnce()
	{
		// Starting at 10 and waiting one second crosses below ten seconds. The tick must then loop
		// and be started once, not restarted every frame.
		Timer.guiTime = 10;
		Engine.Wait(1);
		var audio = Timer.GetComponent<AudioSource>();
		Assert.True(audio.loop);
		Assert.Single(audio.played, c => c.name == "timer tick");
	}

	[Fact]
	public void TimeOverWithTheBallInFlightSetsLastRespawnInstead()
	{
		// With the ball in flight, the round waits for that shot: the last-respawn flag is set and
		// the submission is not started.
		GameMaster.ballInMovement = true;
		Timer.guiTime = 0.01f;
		Engine.Step();
		Assert.True(GameMaster.lastRespawn);
		Assert.False(Get<SubmitHighscores>("HighscoresSubmission").enabled);
	}

	[Fact]
	public void BonusClockAddsTenSeconds()
	{
		float before = Timer.guiTime;
		Find("Clock").SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		Assert.Equal(before + 10, Timer.guiTime, 3);
	}

	[Fact]
	public void BasketGoingDownScoresWithItsSounds()
	{
		Shoot(-5);
		Assert.Equal(1, GameMaster.score);
		Assert.True(GameMaster.hasScoredInThisShot && GameMaster.ScoredLastShot);
		Assert.Equal(1, GameMaster.ConsecutiveBaskets);
		var net = Get<AudioSource>("Trigger");
		Assert.Equal(0.5f, net.volume, 3);
		Assert.Equal("net", net.played.Single().name);
		Assert.Equal(1, Get<Score>("Logic").TOTAL_CLEAN_BASKETS);
	}

	[Fact]
	public void NoScoreGoingUpTwiceInAShotOrAfterAnIllegalShot()
	{
		Shoot(2);
		Assert.Equal(0, GameMaster.score);
		Shoot(-2);
		// A second downward pass in the same shot does not score again.
		Shoot(-2);
		Assert.Equal(1, GameMaster.score);
		// Clearing the flag leaves the illegal shot as the only reason the next pass is refused.
		GameMaster.hasScoredInThisShot = false;
		Find("IllegalShot").SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		Shoot(-2);
		Assert.Equal(1, GameMaster.score);
	}

	[Theory]
	[InlineData(1f, "crowd02")]
	[InlineData(2.5f, "crowd02")]
	[InlineData(3.5f, "crowd03")]
	[InlineData(4.5f, "crowd03")]
	[InlineData(6f, "crowd05")]
	public void CrowdSoundFollowsTheThrowDistance(float distance, string clip)
	{
		// The ball is placed the given distance before z = 4 along the z axis, and one step
		// updates the throw distance before the shot.
		ball.transform.position = new Vector3(0, 1, 4 - distance);
		Engine.Step();
		Shoot(-5);
		Assert.Equal(clip, Find("Trigger").transform.Find("CrowdSoundGO").GetComponent<AudioSource>().played.Single().name);
	}

	[Fact]
	public void ThrowDistanceFollowsTheBallAtRestAndHoldsInFlight()
	{
		ball.transform.position = new Vector3(3, 1, 0);
		Engine.Step();
		// From (3, 1, 0) the expected 5 fits a 3-4-5 triangle to x = 0, z = 4 at the same height.
		// Once the ball has velocity, moving it leaves the stored distance unchanged.
		Assert.Equal(5, Get<MouseInput>("Logic").distanceToRim, 3);
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 3, 2);
		ball.transform.position = new Vector3(0, 2, 3);
		Engine.Step();
		Assert.Equal(5, Get<MouseInput>("Logic").distanceToRim, 3);
	}

	[Theory]
	[InlineData("Rim", false)]
	[InlineData("Board", false)]
	[InlineData("Support", false)]
	[InlineData("Floor", true)]
	public void CleanBasketLostOnlyOnRimBoardOrSupport(string hit, bool clean)
	{
		// The collision is delivered directly. Only the rim, board and support clear the clean
		// flag, so only the floor case still counts a clean basket after a scoring shot.
		ball.SendMessage("OnCollisionEnter", new Collision { collider = Get<Collider>(hit) });
		Assert.Equal(clean, Get<CleanBasketScript>("Ball").CleanBasket);
		Shoot(-5);
		Assert.Equal(clean ? 1 : 0, Get<Score>("Logic").TOTAL_CLEAN_BASKETS);
	}

	[Fact]
	public void DistanceDisplayShowsTheValueSent()
	{
		Find("Logic").SendMessage("UpdateDistanceGUI", 6.5f);
		Assert.Equal("Distance: 6.5m", Get<Text>("DistanceText").text);
	}
}
