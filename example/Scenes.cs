// The scenes that the code loads, built as the engine would build them from the scene files: just
// the objects that the scripts find by name or tag, with the components and field values that a
// scene holds. Clips, fonts and skins are blank placeholders with names.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for the scene list. Each builder runs while Engine.loading is set, so AddComponent
/// wakes nothing. Engine.Load wakes every behaviour only after the builder returns, so each field
/// set here is in place before any Awake reads it.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Cleared first so that a second call does not add the scenes twice. A scene's position in
		// this list is the level number that Engine.Load and Application.LoadLevel take: MainMenu
		// 0, MainGame 1, TimeAttack 2, Hacked 3. A name is looked up with FindIndex, so the first
		// match wins.
		Engine.scenes.Clear();
		Engine.scenes.Add(("MainMenu", MenuScene));
		Engine.scenes.Add(("MainGame", GameScene));
		// TimeAttack builds the same objects as MainGame. The two differ only in the index and
		// name that Engine.Load writes to Application.loadedLevel and loadedLevelName.
		Engine.scenes.Add(("TimeAttack", GameScene));
		Engine.scenes.Add(("Hacked", HackedScene));
	}

	/// <summary>
	/// A new skin on each call, so no two fields share one. FindStyle compares names ignoring case.
	/// A style name not found among the four built-in styles or buttonCredits logs an error and
	/// gets a bare style.
	/// </summary>
	static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle { name = "buttonCredits" } } };

	/// <summary>
	/// The Transform.parent setter also adds the child to the parent's children, which
	/// Transform.Find, BroadcastMessage and Object.Destroy walk.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Solid(string name, Vector3 position)
	{
		var solid = new GameObject(name);
		solid.transform.position = position;
		solid.AddComponent<Collider>();
		return solid;
	}

	/// <summary>
	/// Every camera starts at (0, 1.5, -6). Camera.main is the first object tagged MainCamera whose
	/// camera is enabled, so the tag and the on flag decide which view is main. The cinematic
	/// cameras are built Untagged, so none of them ever is.
	/// </summary>
	static Camera View(string name, string tag, bool on)
	{
		var view = new GameObject(name) { tag = tag };
		view.transform.position = new Vector3(0, 1.5f, -6);
		var camera = view.AddComponent<Camera>();
		camera.enabled = on;
		return camera;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		var label = Child(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static HSController HighScores(GameObject on)
	{
		on.AddComponent<GUIText>();
		return on.AddComponent<HSController>();
	}

	static void MenuScene()
	{
		new GameObject("SecuredWebApp").AddComponent<SecuredWebApp>().authorizedContexts = new AuthorizedContext[0];
		new GameObject("PiracyChecker").AddComponent<PiracyChecker>();
		View("Main Camera", "MainCamera", true);
		var menu = new GameObject("MainMenu");
		// The assignment yields the clip, so the AudioSource and playClip refer to one clip
		// object.
		var click = menu.AddComponent<AudioSource>().clip = new AudioClip("click");
		var script = menu.AddComponent<MainMenu>();
		script.menuSkin = Skin();
		script.menuSkinShadow = Skin();
		script.highScoreSkin = Skin();
		script.hsController = HighScores(new GameObject("HSController"));
		script.playClip = click;
		new GameObject("Exit").AddComponent<MenuButtonOnClick>().menuSkin = Skin();
	}

	static void HackedScene()
	{
		View("Main Camera", "MainCamera", true);
		var ball = new GameObject("Ball");
		ball.AddComponent<Rigidbody>().useGravity = false;
		var menu = new GameObject("MainMenu");
		var click = menu.AddComponent<AudioSource>().clip = new AudioClip("click");
		var script = menu.AddComponent<MainMen_Hacked>();
		script.menuSkin = Skin();
		script.menuSkinShadow = Skin();
		script.highScoreSkin = Skin();
		script.hsController = HighScores(new GameObject("HSController"));
		script.Ball = ball;
		script.playClip = click;
	}

	static void GameScene()
	{
		View("Main Camera", "MainCamera", true);
		var logic = new GameObject("Logic") { tag = "Logic" };
		logic.AddComponent<GameMaster>();
		logic.AddComponent<MouseInput>();
		var score = logic.AddComponent<Score>();
		logic.AddComponent<GuiMaster>().distanceGUI = Label("DistanceText", logic, "");
		logic.AddComponent<PauseMenu>();
		logic.AddComponent<FontSizeGuiSkin>();

		// With the ball at (0, 1, 0) and the Rim at (0, 3.05, 4), MouseInput reads a distance of
		// 4, since only x and z count: sqrt(0 + 16).
		var ball = Solid("Ball", new Vector3(0, 1, 0));
		// Without gravity and with no force applied, the velocity stays zero, so MouseInput
		// measures the distance from the first frame on.
		ball.AddComponent<Rigidbody>().useGravity = false;
		ball.AddComponent<Renderer>();
		ball.AddComponent<CleanBasketScript>();
		var shake = ball.AddComponent<CameraShake>();
		shake.shakeAmount = new Vector3(0.5f, 0.5f, 0);
		shake.shakeTime = 0.1f;
		Solid("Rim", new Vector3(0, 3.05f, 4));
		Solid("Board", new Vector3(0, 3.5f, 4.4f));
		Solid("Support", new Vector3(0, 1.5f, 5));
		Solid("Floor", Vector3.zero);

		var trigger = Solid("Trigger", new Vector3(0, 2.9f, 4));
		trigger.AddComponent<AudioSource>();
		Child("CrowdSoundGO", trigger).AddComponent<AudioSource>();
		var net = trigger.AddComponent<Trigger>();
		net.netSound = new AudioClip("net");
		net.topMagnitude = 10;
		net.crowdSound02 = new AudioClip("crowd02");
		net.crowdSound03 = new AudioClip("crowd03");
		net.crowdSound05 = new AudioClip("crowd05");
		Solid("IllegalShot", new Vector3(0, 3.5f, 4)).AddComponent<IllegalShot>();
		Solid("Clock", new Vector3(2, 1, 2)).AddComponent<ClockScript>();

		var timer = new GameObject("Timer");
		timer.AddComponent<AudioSource>();
		var clock = timer.AddComponent<Timer>();
		clock.timerUIText = timer.AddComponent<Text>();
		clock.timerClip = new AudioClip("timer tick");
		clock.buzzerClip = new AudioClip("buzzer");

		var submission = new GameObject("HighscoresSubmission");
		submission.AddComponent<AudioSource>();
		submission.AddComponent<GUITexture>();
		var music = Child("HighscoresMusic", submission);
		music.AddComponent<AudioSource>().clip = new AudioClip("highscores music");
		music.AddComponent<MusicController>();
		var submit = submission.AddComponent<SubmitHighscores>();
		submit.audioClip = new AudioClip("click");
		submit.menuSkin = Skin();
		submit.submissionSkin = Skin();
		submit.highScoreSkin = Skin();
		submit.hsController = HighScores(submission);
		submit.scoreScript = score;
		submit.Ball = ball;
		var restart = Child("RestartMenu", submission);
		submit.restartMenu = restart.AddComponent<Canvas>();
		submit.scoreText1 = Label("ScoreText", restart, "Score: ");
		submit.scoreText2 = Label("ScoreTextShadow", restart, "Score: ");
		submit.HighScoreText = Label("HighScoreText", restart, "Best: ");
		submit.HighScoreTextShadow = Label("HighScoreTextShadow", restart, "Best: ");
		// Disabled at load. Engine.Wake still calls Awake but skips OnEnable. Start, Update and
		// OnGUI wait until enabled turns true, and the setter then calls OnEnable.
		submit.enabled = false;
		new GameObject("GooglePlayServices").AddComponent<GooglePlayService>();

		var cinematic = Solid("ExtraCameraTrigger", new Vector3(0, 2, 2)).AddComponent<ExtraCamera>();
		// Camera01 is both the first camera and the active one, and it is the only one of the five
		// that is enabled.
		cinematic.Camera01 = cinematic.ActiveCamera = View("Camera01", "Untagged", true);
		cinematic.Camera02 = View("Camera02", "Untagged", false);
		cinematic.Camera03 = View("Camera03", "Untagged", false);
		cinematic.Camera04 = View("Camera04", "Untagged", false);
		cinematic.Camera05 = View("Camera05", "Untagged", false);
		cinematic.fadeAmount = 1;
		cinematic.fadeTime = 1;
		cinematic.fadeOutAmount = 0.8f;
		cinematic.fadeOutTime = 0.5f;
		// Placed behind the hoop at z 8 and linked back to the same ExtraCamera that the
		// ExtraCameraTrigger object carries.
		Solid("CinematicCameraStop", new Vector3(0, 0, 8)).AddComponent<ExtraCameraFadeOutCollision>().extraCameraScript = cinematic;

		var chain = new GameObject("Chain");
		chain.AddComponent<Rigidbody>();
		chain.AddComponent<PushChain>();
		var shadow = new GameObject("BallShadow").AddComponent<BlobShadow>();
		shadow.objectToFollow = ball.transform;
		// With the ball at y 1, this offset comes to y 0.01, just above the Floor at 0.
		shadow.offset = new Vector3(0, -0.99f, 0);
		var hud = new GameObject("ScoreHUD");
		hud.AddComponent<GUIText>().text = "Basketball";
		hud.AddComponent<FontSize>();
		var marker = new GameObject("BallMarker");
		marker.AddComponent<GUITexture>();
		marker.AddComponent<GUIFollow3DObject>().Object3DtoFollow = ball;
	}
}
