/*
 * Draws a two-page menu inside one scroll view: the first page tells the player the game is
 * outdated and sends the hosting web page elsewhere, and the second, one screen width to the
 * right, shows fetched high scores. The Scores and Back buttons start tween coroutines that slide
 * scrollPosition.x between 0 and Screen.width through the AnimateHS callback. AnimatingGUI stays
 * true while a tween runs. Until it clears, ResizeFonts does not snap the scroll position to a
 * page. ResizeFonts also rescales the shared skins' fonts every frame.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class MainMen_Hacked : MonoBehaviour
{
    public GUISkin menuSkin;
    public GUISkin menuSkinShadow;
    public GUISkin highScoreSkin;
    public HSController hsController;
    public Vector2 scrollPosition = Vector2.zero;
    public Vector2 groupSize = Vector2.zero;
    public Vector2 groupPos = Vector2.zero;
    public Vector2 buttonSize = Vector2.zero;
    public bool AnimatingGUI;
    public GameObject Ball;
    public AudioClip playClip;
    public int buttonFontSize;
    public virtual void OnGUI()
    {
        // Integer division happens before the multiply, so a 722-pixel-high screen gives 180 * 3 =
        // 540.
        groupSize.y = Screen.height / 4 * 3;
        // One row height, such as 720 / 6 = 120; every element's y is a multiple of this row.
        buttonSize.y = Screen.height / 6;
        // Must run before drawing so the skins' font sizes and any page snap apply to this frame.
        ResizeFonts();
        // The content is three screens wide, so scrollPosition.x can reach Screen.width and bring
        // the scores page drawn at x = Screen.width into view.
        scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width * 2, Screen.height * 2), scrollPosition, new Rect(0, 0, Screen.width * 3, Screen.height * 3));
        DrawMainMenu();
        DrawHighScores();
        GUI.EndScrollView();
    }
    public virtual void DrawMainMenu()
    {
        GUI.skin = menuSkin;
        GUI.Label(new Rect(0, buttonSize.y * 1, Screen.width, buttonSize.y), "VERY IMPORTANT!!!!", "label");
        GUI.skin = highScoreSkin;
        GUI.Label(new Rect(0, buttonSize.y * 2, Screen.width, buttonSize.y), "This game is not up to date! To play the lastest version click the button below. Dont forget to rate!", "label");
        GUI.skin = menuSkin;
        if (GUI.Button(new Rect(0, buttonSize.y * 3, Screen.width, buttonSize.y), "PLAY NOW!", "button"))
        {
            // Runs script in the page that hosts the web player to navigate the top window, then
            // destroys this GameObject so OnGUI stops drawing.
            Application.ExternalEval("top.location.href=\"http://www.kongregate.com/games/SampleStudio/basketball-3d\";");
            Destroy(gameObject);
        }
        // Sits on page one; its twin Back button at 1.65 * width appears at the same spot on page
        // two.
        if (GUI.Button(new Rect(Screen.width * 0.65f, buttonSize.y * 4.5f, Screen.width * 0.3f, buttonSize.y), "Scores", "button"))
        {
            GetComponent<AudioSource>().clip = playClip;
            GetComponent<AudioSource>().Play();
            // Tweens from the current x, not from 0, so a partly dragged view still lands cleanly
            // on page two; true also starts the score fetch.
            StartCoroutine(HighScores(scrollPosition.x, Screen.width, true));
        }
        if (GUI.Button(new Rect(Screen.width * 1.65f, buttonSize.y * 4.5f, Screen.width * 0.3f, buttonSize.y), "Back", "button"))
        {
            GetComponent<AudioSource>().clip = playClip;
            GetComponent<AudioSource>().Play();
            StartCoroutine(HighScores(Screen.width, 0, false));
        }
        GUI.skin = highScoreSkin;
        GUI.Label(new Rect(Screen.width * 0.04f, buttonSize.y * 5.2f, Screen.width * 0.3f, buttonSize.y), "gamestudio.example", "Label");
    }
    public virtual void DrawHighScores()
    {
        // Integer division first: width 1280 gives 53 * 2 = 106 pixels of inset.
        int offset = Screen.width / 24 * 2;
        GUI.skin = menuSkin;
        GUI.Label(new Rect(Screen.width, 0 + offset * 0.2f, Screen.width, buttonSize.y), "Can YOU do it better?", "button");
        GUI.skin = highScoreSkin;
        // Shows whatever text hsController holds at this frame, so it fills in once the fetch
        // coroutine finishes.
        GUI.Label(new Rect(Screen.width + offset, 0 + offset * 1.2f, Screen.width - offset, Screen.height - offset), hsController.retrievedHighscores, "label");
    }
    public virtual void DrawMainMenuShadows()
    {
        GUI.skin = menuSkinShadow;
        GUI.Label(new Rect(0, buttonSize.y * 1, Screen.width, buttonSize.y), "New Game", "label");
        GUI.Label(new Rect(0, buttonSize.y * 2, Screen.width, buttonSize.y), "Options", "label");
        GUI.Label(new Rect(0, buttonSize.y * 3, Screen.width, buttonSize.y), "HighScores", "label");
        GUI.Label(new Rect(Screen.width * 0.65f, buttonSize.y * 4.5f, Screen.width * 0.3f, buttonSize.y), "Exit", "Label");
    }
    public virtual IEnumerator NewGame()
    {
        // Lets the ball fall while the menu scrolls down and the camera fades.
        Ball.GetComponent<Rigidbody>().useGravity = true;
        StartCoroutine(AnimateMenuVertical(0, Screen.height * 2, "easeInOutQuart"));
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 4f);
        // Reaches any fadeMusic method on this object or its children; the Vector2 is passed
        // through as the single argument.
        BroadcastMessage("fadeMusic", new Vector2(1, 0));
        // Matches the 4-second fade so the level loads once the screen is fully faded.
        yield return new WaitForSeconds(4);
        Application.LoadLevel(1);
    }
    public virtual void Options()
    {
        Debug.Log("Options");
    }
    public virtual IEnumerator AnimateMenuVertical(float from, float to, string ease)
    {
        AnimatingGUI = true;
        // iTween calls AnimateMenu by name on each update, so renaming that method stops the
        // animation without a compile error.
        iTween.ValueTo(gameObject, new Hashtable() { { "from", from }, { "to", to }, { "onupdate", "AnimateMenu" }, { "easetype", ease }, { "time", 1.3f } });
        // Waits 0.2 s beyond the 1.3 s tween so ResizeFonts cannot snap the view before the last
        // update.
        yield return new WaitForSeconds(1.5f);
        AnimatingGUI = false;
    }
    public virtual void AnimateMenu(float i)
    {
        scrollPosition.y = i;
    }
    public virtual IEnumerator HighScores(float from, float to, bool getScore)
    {
        AnimatingGUI = true;
        if (getScore)
        {
            StartCoroutine(hsController.getScores());
        }
        iTween.ValueTo(gameObject, new Hashtable() { { "from", from }, { "to", to }, { "onupdate", "AnimateHS" }, { "easetype", "EaseInOutSine" }, { "time", 1.3f } });
        yield return new WaitForSeconds(1.5f);
        AnimatingGUI = false;
    }
    public virtual void AnimateHS(float i)
    {
        scrollPosition.x = i;
    }
    public virtual void Credits()
    {
    }
    public virtual void Exit()
    {
        Debug.Log("Exit");
        Application.Quit();
    }
    public virtual void ResizeFonts()
    {
        if (!AnimatingGUI)
        {
            // When idle, snaps to the nearer page: with width 1280, x = 700 becomes 1280 and x =
            // 500 becomes 0; x equal to width / 2 is left as is.
            if (!(scrollPosition.x <= Screen.width / 2))
            {
                if ((scrollPosition.x / Screen.width) != 1)
                {
                    scrollPosition.x = Screen.width;
                }
            }
            if (!(scrollPosition.x >= Screen.width / 2))
            {
                if ((scrollPosition.x / Screen.width) != 0)
                {
                    scrollPosition.x = 0;
                }
            }
        }
        // Width 1280 gives 64, so button 83, shadow label 89, label 64 and score label 34, since
        // each cast truncates.
        buttonFontSize = Screen.width / 20;
        menuSkin.button.fontSize = (int)(Mathf.Round(buttonFontSize) * 1.3f);
        menuSkinShadow.label.fontSize = (int)(Mathf.Round(buttonFontSize) * 1.4f);
        menuSkin.label.fontSize = (int)Mathf.Round(buttonFontSize);
        highScoreSkin.label.fontSize = (int)(Mathf.Round(buttonFontSize) / 1.85f);
    }
    public virtual void Main()
    {
    }
}
